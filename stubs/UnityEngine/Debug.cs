// Stand-in for the Unity engine's UnityEngine.Debug: each call writes a line to stdout.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			EngineHost.write(message == null ? "Null" : message.ToString());
		}

		public static void LogWarning(object message)
		{
			EngineHost.write("Warning: " + message);
		}

		public static void LogError(object message)
		{
			EngineHost.write("Error: " + message);
		}
	}
}
