// Stand-in for the Unity engine's UnityEngine.Shader: Find gives a shader of that name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> _found = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			if (!_found.TryGetValue(name, out Shader s)) _found[name] = s = new Shader { name = name };
			return s;
		}
	}
}
