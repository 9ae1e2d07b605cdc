// Stand-in for the game engine's PlayerPrefs: only the members the scripts in src/ call. Save writes
// every key to the file that the start opened, one key=value a line, and Open reads it back.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static string file;
		private static Dictionary<string, string> prefs = new Dictionary<string, string>();

		public static void Open(string path)
		{
			file = path;
			prefs = File.Exists(path) ? File.ReadLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
		}

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static string GetString(string key)
		{
			return prefs.TryGetValue(key, out string value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		// 0 when the key is unset.
		public static int GetInt(string key)
		{
			int.TryParse(GetString(key), out int value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value.ToString();
		}

		public static void Save()
		{
			File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
