// Stand-in for the Unity engine's UnityEngine.UI.Shadow: holds its colour and offset.
namespace UnityEngine.UI
{
	public class Shadow : MonoBehaviour
	{
		public Color effectColor { get; set; }
		public Vector2 effectDistance { get; set; }
	}
}
