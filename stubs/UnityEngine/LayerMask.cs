// Stand-in for the Unity engine's UnityEngine.LayerMask: the built-in layers, and a number of its own for each user layer.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly Dictionary<string, int> _layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
		};

		public static int NameToLayer(string layerName)
		{
			if (!_layers.TryGetValue(layerName, out int layer))
			{
				layer = 8 + _layers.Count - 5;
				if (layer > 31) return -1;
				_layers[layerName] = layer;
			}
			return layer;
		}
	}
}
