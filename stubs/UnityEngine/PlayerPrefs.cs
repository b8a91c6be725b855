// Stand-in for the Unity engine: saved settings, kept in memory and written by Save to the
// file that PLAYER_PREFS_FILE names (PlayerPrefs.txt in the working directory when unset), which the next start reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class PlayerPrefs
{
	private static Dictionary<string, string> prefs = new Dictionary<string, string>();
	private static string loadedPath;

	private static Dictionary<string, string> Prefs
	{
		get
		{
			string path = Environment.GetEnvironmentVariable("PLAYER_PREFS_FILE") ?? "PlayerPrefs.txt";
			if (path != loadedPath)
			{
				loadedPath = path;
				prefs.Clear();
				foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
				{
					int split = line.IndexOf('=');
					prefs[line.Substring(0, split)] = line.Substring(split + 1);
				}
			}
			return prefs;
		}
	}

	public static bool HasKey(string key)
	{
		return Prefs.ContainsKey(key);
	}

	public static int GetInt(string key)
	{
		return int.Parse(Prefs[key]);
	}

	public static void SetInt(string key, int value)
	{
		Prefs[key] = value.ToString();
	}

	public static string GetString(string key, string defaultValue)
	{
		return HasKey(key) ? Prefs[key] : defaultValue;
	}

	public static void SetString(string key, string value)
	{
		Prefs[key] = value;
	}

	public static void Save()
	{
		Dictionary<string, string> saved = Prefs;
		File.WriteAllLines(loadedPath, saved.Select(pref => pref.Key + "=" + pref.Value));
	}
}
