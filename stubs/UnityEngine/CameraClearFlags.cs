// Stand-in for the Unity engine's UnityEngine.CameraClearFlags.
namespace UnityEngine
{
	public enum CameraClearFlags
	{
		SolidColor
	}
}
