// Stand-in for the Unity engine's UnityEngine.ResourceRequest.
namespace UnityEngine
{
	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}
}
