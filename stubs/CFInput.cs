// Stand-in for the Control Freak touch-input asset's CFInput: a button is down in the frame in
// which the host pressed it.
public static class CFInput
{
	public static bool GetButtonDown(string buttonName) => UnityEngine.Engine.button == buttonName;
}
