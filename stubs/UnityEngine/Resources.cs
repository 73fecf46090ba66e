// Stand-in for the Unity engine's UnityEngine.Resources: serves the assets that the host registered under a path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		static string clean(string path)
		{
			return path.Replace('\\', '/').Trim('/');
		}

		static T convert<T>(Object asset) where T : Object
		{
			if (asset is T t) return t;
			if (asset is GameObject go && typeof(Component).IsAssignableFrom(typeof(T))) return go.GetComponent<T>();
			return null;
		}

		public static T Load<T>(string path) where T : Object
		{
			return assets.TryGetValue(clean(path), out Object asset) ? convert<T>(asset) : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string folder = clean(path);
			var found = new List<T>();
			foreach (var pair in assets)
			{
				T t = convert<T>(pair.Value);
				if (t != null && (folder == "" || pair.Key.StartsWith(folder + "/", StringComparison.Ordinal))) found.Add(t);
			}
			return found.ToArray();
		}

		public static ResourceRequest LoadAsync<T>(string path) where T : Object
		{
			return new ResourceRequest { asset = Load<T>(path) };
		}

		// Nothing here holds an asset's memory, so there is nothing to free.
		public static void UnloadAsset(Object assetToUnload)
		{
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation();
		}
	}
}
