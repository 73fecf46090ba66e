// Stand-in for the Unity engine's UnityEngine.SpaceAttribute: an inspector hint, with no effect here.
namespace UnityEngine
{
	public class SpaceAttribute : System.Attribute
	{
		public SpaceAttribute(float height) { }
	}
}
