// Stand-in for the Unity engine's UnityEngine.Input: keys, axes and one touch (mouse button 0), set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool mouseUp;

		public static Vector3 mousePosition { get; internal set; }

		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out float v) ? v : 0f;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}
	}
}
