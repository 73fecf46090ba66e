// Stand-in for the Unity engine's UnityEngine.RectTransform: holds its size.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}
}
