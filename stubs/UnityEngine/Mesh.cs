// Stand-in for the Unity engine's UnityEngine.Mesh: keeps vertices, colours, uvs and triangles; nothing is rendered.
namespace UnityEngine
{
	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Color[] colors { get; set; } = new Color[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int[] triangles { get; set; } = new int[0];

		// Normals and bounds serve only the renderer, which the stand-in does not have.
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
	}
}
