// Stand-in for the Unity engine's UnityEngine.VerticalWrapMode.
namespace UnityEngine
{
	public enum VerticalWrapMode
	{
		Truncate
	}
}
