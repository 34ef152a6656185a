// Part of the Unity engine stand-in: PlayerPrefs, kept in a text file that the host names, so progress and
// coins last from one start to the next. A line a key: the key, "i" or "s", and the value, split by tabs.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object> ();
		static string path;

		/// <summary>Set by the host: the file is read now and written on every change.</summary>
		public static string FilePath {
			get { return path; }
			set {
				path = value;
				values.Clear ();
				if (File.Exists (value)) {
					foreach (string line in File.ReadAllLines (value)) {
						string[] p = line.Split ('\t', 3);
						values [p [0]] = p [1] == "i" ? int.Parse (p [2]) : (object)p [2];
					}
				}
			}
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static string GetString (string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue (key, out v) && v is string ? (string)v : defaultValue;
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
			Save ();
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
			Save ();
		}

		static void Save ()
		{
			if (path == null)
				return;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add (kv.Key + "\t" + (kv.Value is int ? "i" : "s") + "\t" + kv.Value);
			File.WriteAllLines (path, lines);
		}
	}
}
