// Stand-in for the PreviewLabs PlayerPrefs script (a third-party store): string values by key, kept in a file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		const string FILE_NAME = "PreviewLabs.PlayerPrefs.json";
		static Dictionary<string, string> values;

		// The engine stand-in's Reset empties this store too (its file included).
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void HookReset()
		{
			UnityEngine.EngineStandIn.ResetHooks += DeleteAll;
		}

		static string FilePath
		{
			get { return Path.Combine(UnityEngine.Application.persistentDataPath, FILE_NAME); }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		// saveNow writes the file at once, as Flush does.
		public static void SetString(string key, string value, bool saveNow = false)
		{
			Values[key] = value;
			if (saveNow)
			{
				Flush();
			}
		}

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
		}

		public static void Flush()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			if (File.Exists(FilePath))
			{
				File.Delete(FilePath);
			}
		}
	}
}
