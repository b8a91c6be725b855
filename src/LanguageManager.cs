using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Texts in the language saved under "Language" (English when unset), from the key=value string
/// tables in Languages/.
/// </summary>
public class LanguageManager
{
	private static Dictionary<string, Dictionary<string, string>> tables = new Dictionary<string, Dictionary<string, string>>();

	public static string CurrentLanguage
	{
		get
		{
			return PlayerPrefs.GetString("Language", "English");
		}
	}

	public static string GetString(string key)
	{
		Dictionary<string, string> table;
		if (!tables.TryGetValue(CurrentLanguage, out table))
		{
			table = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Languages", CurrentLanguage + ".txt")))
			{
				int split = line.IndexOf('=');
				table[line.Substring(0, split)] = line.Substring(split + 1);
			}
			tables[CurrentLanguage] = table;
		}
		return table[key];
	}
}
