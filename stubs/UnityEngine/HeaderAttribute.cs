// Stand-in for the Unity engine's UnityEngine.HeaderAttribute: an inspector hint, with no effect here.
namespace UnityEngine
{
	public class HeaderAttribute : System.Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
