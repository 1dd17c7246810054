// Stand-in for UnityEngine.PlayerPrefs: typed values by key, kept in a JSON file under Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// Each value is stored as [type letter (i/f/s), text].
		static Dictionary<string, string[]> store;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string[]> Store
		{
			get
			{
				if (store == null)
				{
					store = new Dictionary<string, string[]>();
					if (File.Exists(FilePath))
						store = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)) ?? store;
				}
				return store;
			}
		}
		static void Write() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Store)); }
		/// <summary>
		/// Writes the file on every set, unlike Unity, which keeps changes in memory until Save or
		/// application quit.
		/// </summary>
		static void Set(string key, string type, string text) { Store[key] = new[] { type, text }; Write(); }
		static string Get(string key, string type)
		{
			string[] v;
			return Store.TryGetValue(key, out v) && v.Length == 2 && v[0] == type ? v[1] : null;
		}

		internal static void Reset()
		{
			store = new Dictionary<string, string[]>();
			if (File.Exists(FilePath)) File.Delete(FilePath);
		}

		public static void SetInt(string key, int value) { Set(key, "i", value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s", value ?? ""); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string s = Get(key, "i");
			return s != null ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			string s = Get(key, "f");
			return s != null ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, "s") ?? defaultValue; }
		public static bool HasKey(string key) { return Store.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Store.Remove(key)) Write(); }
		public static void DeleteAll() { Store.Clear(); Write(); }
		public static void Save() { Write(); }
	}
}
