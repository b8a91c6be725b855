/*
 * Rebuilds the warning text every LateUpdate. For each hero it adds a fallen message, or a
 * low-health message if the hero is alive. With one hero the messages have no player name. With
 * several heroes each message names the player and ends with a newline. The glow is shown only
 * while there is text, and its inset is sized by the message count. The whole object is hidden
 * while the death screen is showing.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class WarningMessage : MonoBehaviour
{
	public MyUI ui;
	public GUIText text;
	public GUIText shadow;
	public GUITexture glow;
	public string currentString;
	[Header("TapTap")]
	public Color taptapGlowColor;

	private void SetText(string newString)
	{
		text.text = newString;
		shadow.text = newString;
		// Kept so that other code can read the last text shown.
		currentString = newString;
	}

	public void LateUpdate()
	{
		if (ui.youHaveDied.gameObject.activeSelf)
		{
			gameObject.SetActive(false);
			return;
		}
		string newString = "";
		int numMessages = 0;
		for (int i = 0; i < ui.gameInfo.heroes.Count; i++)
		{
			Hero hero = ui.gameInfo.heroes[i];
			if (!hero.isAlive)
			{
				if (ui.gameInfo.heroes.Count == 1)
				{
					newString += LanguageManager.GetString("Warning_YouHaveFallen");
				}
				else
				{
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append(LanguageManager.GetString("Warning_PlayerNameHasFallen"));
					// Player numbers start at 1, so player 1 maps to playerNames[0].
					stringBuilder.Replace("%PLAYER_NAME%", ui.gameInfo.playerNames[hero.player.number - 1]);
					stringBuilder.Append("\n");
					newString += stringBuilder.ToString();
				}
				numMessages++;
			}
			else if (hero.HealthIsLow())
			{
				if (ui.gameInfo.heroes.Count == 1)
				{
					newString += LanguageManager.GetString("Warning_YourHealthIsLow");
				}
				else
				{
					StringBuilder stringBuilder = new StringBuilder();
					stringBuilder.Append(LanguageManager.GetString("Warning_PlayerNameHealthIsLow"));
					stringBuilder.Replace("%PLAYER_NAME%", ui.gameInfo.playerNames[hero.player.number - 1]);
					stringBuilder.Append("\n");
					newString += stringBuilder.ToString();
				}
				numMessages++;
			}
		}
		SetText(newString);
		if (newString.Length > 0 && !glow.gameObject.activeSelf)
		{
			glow.gameObject.SetActive(true);
		}
		else if (newString.Length == 0 && glow.gameObject.activeSelf)
		{
			glow.gameObject.SetActive(false);
		}
		if (glow.gameObject.activeSelf)
		{
			// The sizes are set only for counts 1 to 4. A larger count leaves the inset unchanged.
			switch (numMessages)
			{
			case 1:
			{
				Rect pixelInset = glow.pixelInset;
				pixelInset.y = -82f;
				pixelInset.height = 147f;
				glow.pixelInset = pixelInset;
				break;
			}
			case 2:
			{
				Rect pixelInset = glow.pixelInset;
				pixelInset.y = -102f;
				pixelInset.height = 147f;
				glow.pixelInset = pixelInset;
				break;
			}
			case 3:
			{
				Rect pixelInset = glow.pixelInset;
				pixelInset.y = -124f;
				pixelInset.height = 161f;
				glow.pixelInset = pixelInset;
				break;
			}
			case 4:
			{
				Rect pixelInset = glow.pixelInset;
				pixelInset.y = -160f;
				pixelInset.height = 207f;
				glow.pixelInset = pixelInset;
				break;
			}
			}
		}
	}
}
