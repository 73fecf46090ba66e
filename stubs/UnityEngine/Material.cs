// Stand-in for the Unity engine's UnityEngine.Material: keeps the colours, floats and texture set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader != null ? shader.name : string.Empty;
		}

		public Shader shader { get; set; }
		public Texture2D mainTexture { get; set; }

		public void SetColor(string name, Color value) { _colors[name] = value; }
		public Color GetColor(string name) { return _colors.TryGetValue(name, out Color c) ? c : Color.clear; }
		public void SetFloat(string name, float value) { _floats[name] = value; }
		public float GetFloat(string name) { return _floats.TryGetValue(name, out float f) ? f : 0f; }
	}
}
