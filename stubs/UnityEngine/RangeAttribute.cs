// Stand-in for the Unity engine's UnityEngine.RangeAttribute: an inspector hint, with no effect here.
namespace UnityEngine
{
	public class RangeAttribute : System.Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}
