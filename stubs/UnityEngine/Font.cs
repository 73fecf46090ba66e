// Stand-in for the Unity engine's UnityEngine.Font: a name.
namespace UnityEngine
{
	public class Font : Object
	{
		public Font(string name)
		{
			this.name = name;
		}
	}
}
