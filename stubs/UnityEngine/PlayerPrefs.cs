// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in a text file. The file is
// `PlayerPrefs.FilePath` (default: the GAME_PREFS environment variable, else "game.prefs" in the working
// folder); setting the path loads that file. Changes are written at the end of every frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
		static string s_Path;
		static bool s_Dirty;

		public static string FilePath
		{
			get { Load(); return s_Path; }
			set { s_Path = null; Load(value); }
		}

		static void Load(string path = null)
		{
			if (s_Path != null) return;
			s_Path = path ?? Environment.GetEnvironmentVariable("GAME_PREFS") ?? "game.prefs";
			s_Values.Clear();
			s_Dirty = false;
			if (!File.Exists(s_Path)) return;
			foreach (string line in File.ReadAllLines(s_Path, Encoding.UTF8))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]), v = Unescape(p[2]);
				if (p[0] == "i") s_Values[key] = int.Parse(v, CultureInfo.InvariantCulture);
				else s_Values[key] = v;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}

		/// <summary>
		/// Unity writes its prefs through PlayerPrefs.Save and on quit, while this stub writes them
		/// only here, and only when something has changed.
		/// </summary>
		public static void Flush()
		{
			if (!s_Dirty) return;
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in s_Values)
			{
				string type = kv.Value is int ? "i" : "s";
				string v = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				b.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(s_Path, b.ToString(), Encoding.UTF8);
			s_Dirty = false;
		}

		static void Set(string key, object value) { Load(); s_Values[key] = value; s_Dirty = true; }

		static object Get(string key) { Load(); object v; return s_Values.TryGetValue(key, out v) ? v : null; }

		/// <summary>
		/// This stub keeps only int and string values, while Unity also stores floats through
		/// GetFloat and SetFloat.
		/// </summary>
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v = Get(key); return v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v = Get(key); return v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static bool HasKey(string key) { return Get(key) != null; }
		public static void DeleteKey(string key) { Load(); if (s_Values.Remove(key)) s_Dirty = true; }
		public static void DeleteAll() { Load(); s_Values.Clear(); s_Dirty = true; }
	}
}
