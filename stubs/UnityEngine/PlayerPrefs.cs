// Stand-in for the Unity engine (not Unity's code): PlayerPrefs kept in memory, and in a file of
// "i|s<TAB>key<TAB>value" lines where the start names one.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> ints = new Dictionary<string, int>();
		private static Dictionary<string, string> strings = new Dictionary<string, string>();
		private static string _file;

		/// <summary>
		/// Loads the file, if it is there, and saves to it from now on.
		/// </summary>
		public static void UseFile(string path)
		{
			_file = path;
			DeleteAll();
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] part = line.Split('\t');
				if (part[0] == "i")
					ints[part[1]] = int.Parse(part[2]);
				else
					strings[part[1]] = part[2];
			}
		}

		public static void DeleteAll()
		{
			ints.Clear();
			strings.Clear();
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return ints.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static string GetString(string key)
		{
			return GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return strings.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			strings[key] = value;
		}

		public static void Save()
		{
			if (_file == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> p in ints)
				lines.Add("i\t" + p.Key + "\t" + p.Value);
			foreach (KeyValuePair<string, string> p in strings)
				lines.Add("s\t" + p.Key + "\t" + p.Value);
			File.WriteAllLines(_file, lines);
		}
	}
}
