// Engine stand-in (prefs): PlayerPrefs kept in the file PlayerPrefs.txt in the working directory,
// one "type key=value" line each, written on Save.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, string> s_Values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, string>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) s_Values[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
				return s_Values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue("i " + key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static void SetInt(string key, int value) { Values["i " + key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values["f " + key] = value.ToString("R", CultureInfo.InvariantCulture); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (var kv in Values) lines.Add(kv.Key + "=" + kv.Value);
			System.IO.File.WriteAllLines(File, lines);
		}

		/// <summary>Drops what is held in memory, so the next read comes from the file.</summary>
		internal static void Reload() { s_Values = null; }
	}
}
