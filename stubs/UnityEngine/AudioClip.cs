// Stand-in for the Unity engine's UnityEngine.AudioClip: a named clip with no samples.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public static AudioClip Create(string name)
		{
			return new AudioClip { name = name };
		}
	}
}
