/*
 * Text object built on a UI Text component. setup sets alignment, colour, font and size, falling
 * back to the static defaults for a null colour or font. setString stores the text and writes its
 * measured size into baseW, baseH and the RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;

public class MGTextField : MGBaseObject
{
	public enum hAlign
	{
		left,
		center,
		right
	}

	public enum vAlign
	{
		center
	}

	public static Color defaultColor = Color.white;
	public static Font defaultFont;

	public Text uText;
	float _wrapWidth;

	public void setup(string text, hAlign h, vAlign v, Color? color, Font font, int size, float width)
	{
		uText = gameObject.AddComponent<Text>();
		uText.alignment = h == hAlign.left ? TextAnchor.MiddleLeft : h == hAlign.right ? TextAnchor.MiddleRight : TextAnchor.MiddleCenter;
		uText.color = color ?? defaultColor;
		uText.font = font == null ? defaultFont : font;
		uText.fontSize = size;
		_wrapWidth = width;
		setString(text);
	}

	public void setString(string s)
	{
		uText.text = s ?? string.Empty;
		baseW = uText.preferredWidth;
		baseH = uText.preferredHeight;
		// Only text wider than a positive wrap width is re-measured. A wrap width of 0 keeps the
		// preferred size.
		if(_wrapWidth > 0 && baseW > _wrapWidth)
		{
			// Example: a wrap width of 300 at size 48 gives 6 characters a line, so a 14-character
			// line counts (14 + 5) / 6 = 3 lines and baseH becomes 144.
			int perLine = Mathf.Max(1, (int)(_wrapWidth / uText.fontSize));
			int lines = 0;
			foreach(string line in uText.text.Split('\n'))
			{
				lines += Mathf.Max(1, (line.Length + perLine - 1) / perLine);
			}
			baseW = _wrapWidth;
			baseH = lines * uText.fontSize;
		}
		((RectTransform)transform).sizeDelta = new Vector2(baseW, baseH);
	}

	public void setColor(Color c)
	{
		uText.color = c;
	}
}
