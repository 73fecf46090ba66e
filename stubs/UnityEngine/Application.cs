// Stand-in for the Unity engine's UnityEngine.Application: OpenURL and Quit write a line to the log; Quit ends the host's loop.
namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath { get; internal set; } = ".";

		public static void OpenURL(string url)
		{
			EngineHost.write("Application.OpenURL: " + url);
		}

		public static void Quit()
		{
			EngineHost.write("Application.Quit");
			EngineHost.quitRequested = true;
		}
	}
}
