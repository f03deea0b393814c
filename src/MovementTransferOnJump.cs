/// <summary>
/// Serializable int-backed set of four options, numbered zero to three in order.
/// </summary>
[System.Serializable]
public enum MovementTransferOnJump : int
{
    None,
    InitTransfer,
    PermaTransfer,
    PermaLocked,
}
