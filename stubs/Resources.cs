// Stand-in for the Unity engine's Resources: the engine is not rebuilt.
// Load finds Resources/<path>.<any extension> beside the running program.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static T Load<T>(string path) where T : class
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
				return null;

			string[] files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
			if (files.Length == 0)
				return null;

			return new TextAsset(File.ReadAllText(files[0])) as T;
		}
	}
}
