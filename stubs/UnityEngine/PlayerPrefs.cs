// Stand-in for Unity's PlayerPrefs: the preferences are kept in a JSON file (a dictionary of key to integer or string),
// written on each Set and on Save. The file is PlayerPrefs.path, a host setting.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>Host side: the file the preferences live in.</summary>
		public static string path = "playerprefs.json";
		static string loadedFrom;
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (loadedFrom == path)
					return prefs;
				loadedFrom = path;
				prefs = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (KeyValuePair<string, JsonElement> p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
					{
						int i;
						if (p.Value.ValueKind == JsonValueKind.String)
							prefs[p.Key] = p.Value.GetString();
						else if (p.Value.TryGetInt32(out i))
							prefs[p.Key] = i;
					}
				return prefs;
			}
		}

		static void Set(string key, object value) { Prefs[key] = value; Save(); }
		static T Get<T>(string key, T fallback) { object v; return Prefs.TryGetValue(key, out v) && v is T ? (T)v : fallback; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(Prefs)); }
	}
}
