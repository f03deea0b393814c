/// <summary>
/// Serializable int-backed movement states, numbered zero to four from Idle to Jumping.
/// </summary>
[System.Serializable]
public enum CharacterState : int
{
    Idle,
    Walking,
    Trotting,
    Running,
    Jumping,
}
