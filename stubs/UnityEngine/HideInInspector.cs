// Stand-in for the Unity engine's UnityEngine.HideInInspector: an inspector hint, with no effect here.
namespace UnityEngine
{
	public class HideInInspector : System.Attribute
	{
	}
}
