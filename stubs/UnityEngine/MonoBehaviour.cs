// Stand-in for the Unity engine's UnityEngine.MonoBehaviour: the host steps its coroutines each frame.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			EngineHost.startCoroutine(this, routine);
		}
	}
}
