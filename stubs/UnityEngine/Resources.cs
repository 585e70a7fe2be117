// Stand-in for the Unity engine: assets that the host registers by path, such as "Images/font_0".
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		private static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		//a prefab is not part of any scene
		public static void Add(string path, Object asset)
		{
			assets[path] = asset;
			if (asset is GameObject go) GameObject.scene.Remove(go);
		}

		public static Object Load(string path)
		{
			return assets.TryGetValue(path, out Object asset) ? asset : null;
		}

		//the assets of that type in the folder and below it
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string folder = path.TrimEnd('/') + "/";
			return assets.Where(a => a.Key.StartsWith(folder)).Select(a => a.Value).OfType<T>().ToArray();
		}
	}
}
