// Stand-in for the Unity engine's UnityEngine.WaitForSeconds: a coroutine waits that long by Time.time.
namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
