// Stand-in for the Unity engine's UnityEngine.MeshRenderer: holds its material; a disabled one draws nothing.
namespace UnityEngine
{
	public class MeshRenderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
	}
}
