// Stand-in for the Unity engine's UnityEngine.Screen: size and dpi set by the host, a phone's by default.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; internal set; } = 1080;
		public static int height { get; internal set; } = 1920;
		public static float dpi { get; internal set; } = 420f;
	}
}
