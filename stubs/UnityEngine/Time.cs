// Stand-in for the Unity engine's UnityEngine.Time: each host frame advances it by a fixed step.
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch _clock = Stopwatch.StartNew();

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }

		public static float realtimeSinceStartup
		{
			get { return (float)_clock.Elapsed.TotalSeconds; }
		}
	}
}
