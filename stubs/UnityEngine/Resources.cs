// Stand-in for the Unity engine: Resources, which builds asset objects from text prefab files.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(Object));

		// Reads Resources/<path>.prefab beside the program: one component type name per line.
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
			if (!File.Exists(file))
				return null;
			GameObject go;
			GameObject.s_AssetMode++;
			try
			{
				go = new GameObject(Path.GetFileName(path));
				foreach (string raw in File.ReadAllLines(file))
				{
					string line = raw.Trim();
					if (line.Length == 0)
						continue;
					Type type = Engine.FindType(line);
					if (type == null || !typeof(Component).IsAssignableFrom(type))
					{
						Debug.LogError("Resources.Load: unknown component type '" + line + "' in " + path);
						continue;
					}
					Engine.Fill(go.AddComponent(type));
				}
			}
			finally
			{
				GameObject.s_AssetMode--;
			}
			if (systemTypeInstance == null || systemTypeInstance.IsInstanceOfType(go))
				return go;
			return typeof(Component).IsAssignableFrom(systemTypeInstance) ? go.GetComponent(systemTypeInstance) : null;
		}

		public static object UnloadUnusedAssets() => null;
	}
}
