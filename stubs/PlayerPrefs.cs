// Stand-in for the Unity engine's PlayerPrefs: the engine is not rebuilt.
// String values by key, kept in one plain file beside the running program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static readonly string m_path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static Dictionary<string, string> m_values;

		private static Dictionary<string, string> Values
		{
			get
			{
				if (m_values == null)
				{
					m_values = new Dictionary<string, string>();
					if (File.Exists(m_path))
					{
						foreach (string line in File.ReadAllLines(m_path))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
								m_values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}

				return m_values;
			}
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		/// <summary>
		/// Unity also writes preferences to disk when the application quits; this stub writes only
		/// here, so unsaved values are lost.
		/// </summary>
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
				lines.Add(pair.Key + "\t" + pair.Value);

			File.WriteAllLines(m_path, lines);
		}
	}
}
