/*
 * Writes saved player preferences, such as the chosen language, to storage through
 * PlayerPrefs.Save.
 */
using UnityEngine;

public class PlayerPrefsManager
{
	public static void SavePlayerPrefs()
	{
		PlayerPrefs.Save();
	}
}
