// Stand-in for the Unity engine's UnityEngine.UI.Text: keeps its text and settings and gives a plain size estimate (characters x font size).
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; } = string.Empty;
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public Color color { get; set; } = Color.black;
		public TextAnchor alignment { get; set; }
		public VerticalWrapMode verticalOverflow { get; set; }
		public int resizeTextMinSize { get; set; }

		public float preferredWidth
		{
			get
			{
				int longest = 0;
				foreach (string line in text.Split('\n'))
					if (line.Length > longest) longest = line.Length;
				return longest * fontSize;
			}
		}

		public float preferredHeight
		{
			get { return text.Split('\n').Length * fontSize; }
		}
	}
}
