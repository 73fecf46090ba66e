// Stand-in for the Unity engine's UnityEngine.MeshFilter.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		Mesh _mesh;

		public Mesh mesh
		{
			get { return _mesh ?? (_mesh = new Mesh()); }
			set { _mesh = value; }
		}
	}
}
