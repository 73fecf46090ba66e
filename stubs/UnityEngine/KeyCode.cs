// Stand-in for the Unity engine's UnityEngine.KeyCode (the keys the host can press).
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}
}
