// Stand-in for the Unity engine's UnityEngine.AsyncOperation: every operation is done at once.
namespace UnityEngine
{
	public class AsyncOperation
	{
	}
}
