/*
 * Applies the saved vsync choice at Start, unless the terminal belongs to the title screen. With
 * no saved key, vsync is turned on and 1 is saved. The hero is fetched only when a dot renderer is
 * assigned, and ToggleVsync uses it for sound, floating text and the combat log. Each toggle flips
 * between 0 and 1, recolours the dot and saves the new count.
 */
using UnityEngine;

public class VsyncTerminal : MonoBehaviour
{
	public bool isForTitleScreen;
	public SpriteRenderer dot;
	public Color greenColor;
	public Color redColor;
	public AudioSource enableSound;
	public AudioSource disableSound;
	public Hero hero;

	public void Start()
	{
		if (isForTitleScreen)
		{
			return;
		}
		if (PlayerPrefs.HasKey("EnableVsync"))
		{
			// Only a stored 1 turns vsync on. Any other value turns it off.
			if (PlayerPrefs.GetInt("EnableVsync") == 1)
			{
				QualitySettings.vSyncCount = 1;
			}
			else
			{
				QualitySettings.vSyncCount = 0;
			}
		}
		else
		{
			QualitySettings.vSyncCount = 1;
			PlayerPrefs.SetInt("EnableVsync", 1);
			PlayerPrefsManager.SavePlayerPrefs();
		}
		if (dot)
		{
			SetDotColor();
			hero = Hero.GetHero();
		}
	}

	public void ToggleVsync()
	{
		if (QualitySettings.vSyncCount == 1)
		{
			QualitySettings.vSyncCount = 0;
			hero.ui.vm.PlaySoundEffect(disableSound);
			FloatingText.CreateFloatingText(transform.position, LanguageManager.GetString("VSync_VSyncDisabled"), Color.white, FloatingText.HealthReceivedFontSize, hero);
			hero.ui.combatLog.AddEntryWithTextures(LanguageManager.GetString("VSync_YouDisabledVerticalSync"), hero.ui.combatLog.vsyncTerminalTexture);
		}
		else
		{
			QualitySettings.vSyncCount = 1;
			hero.ui.vm.PlaySoundEffect(enableSound);
			FloatingText.CreateFloatingText(transform.position, LanguageManager.GetString("VSync_VSyncEnabled"), Color.white, FloatingText.HealthReceivedFontSize, hero);
			hero.ui.combatLog.AddEntryWithTextures(LanguageManager.GetString("VSync_YouEnabledVerticalSync"), hero.ui.combatLog.vsyncTerminalTexture);
		}
		SetDotColor();
		PlayerPrefs.SetInt("EnableVsync", QualitySettings.vSyncCount);
		PlayerPrefsManager.SavePlayerPrefs();
	}

	public void SetDotColor()
	{
		// Green means vsync is on and red means it is off.
		dot.color = QualitySettings.vSyncCount == 1 ? greenColor : redColor;
	}
}
