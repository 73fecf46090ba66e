// Stand-in for the Unity engine's UnityEngine.Texture2D: a size, no pixels.
namespace UnityEngine
{
	public class Texture2D : Object
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int width { get; private set; }
		public int height { get; private set; }
	}
}
