/*
 * Keeps music and sound-effect levels from 0 to 10. Start loads them from PlayerPrefs, defaulting
 * to 6 and 10, and each change saves them again. Music sources registered through PlayMusic
 * remember their original volume, so a level change rescales from that. Sound effects get their
 * volume set at play time from sfxLevel times a per-clip factor. Coin-hit and gib-landing sounds
 * are capped by counters that Update lowers every 0.1 s. Voice clips are queued and played one at
 * a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VolumeManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it points at the last instance to wake.
	/// </summary>
	public static VolumeManager Global;
	/// <summary>
	/// Each step is a factor of 0.1, so level 6 scales volumes by 0.6.
	/// </summary>
	public int musicLevel;
	public int sfxLevel;
	public List<AudioSource> musicAudioSources = new List<AudioSource>();
	public List<AudioSource> soundEffectAudioSources = new List<AudioSource>();
	/// <summary>
	/// Matched to musicAudioSources by index. Both lists are appended together in PlayMusic.
	/// </summary>
	public List<float> origMusicVolumes = new List<float>();
	public List<float> origSoundEffectVolumes = new List<float>();
	public MyUI ui;
	public AudioClip clip_shrineStoneHeartbeat;
	public AudioClip clip_crit;
	public AudioClip clip_coinHitBlock;
	public AudioClip clip_corkLanding;
	public AudioClip clip_elevatorFootstep;
	public AudioClip clip_gibLand;
	public AudioClip clip_iceWandBoltSpawn;
	public AudioClip clip_rocketLauncherExplosion;
	public AudioClip clip_heroFootstep2;
	public AudioClip clip_pinwheelAboutFace;
	public AudioClip clip_pinwheelHit;
	public AudioClip clip_shieldUp;
	public AudioClip clip_shieldDown;
	public AudioClip clip_weaponWheelSlotSelect;
	public AudioClip clip_zaerieBounce;
	public AudioClip clip_zaerieBuzz;
	public AudioClip clip_bloatJump;
	public AudioClip clip_bloatTap;
	/// <summary>
	/// These count recent plays. PlaySoundEffect raises them and Update lowers them.
	/// </summary>
	public int coinHitSoundsPlaying;
	public int gibLandingSoundsPlaying;
	public float nextDecreaseTime;
	[Header("Voice Speech")]
	public List<AudioClip> voiceClipsToPlay;
	public AudioSource voiceAudioSource;

	private void Awake()
	{
		Global = this;
	}

	public void Update()
	{
		if (Time.time >= nextDecreaseTime)
		{
			// Every 0.1 s each counter drops by one, stopping at zero. After five coin sounds in a
			// burst, a sixth waits until a tick has passed.
			nextDecreaseTime = Time.time + 0.1f;
			if (coinHitSoundsPlaying > 0)
			{
				coinHitSoundsPlaying--;
			}
			if (gibLandingSoundsPlaying > 0)
			{
				gibLandingSoundsPlaying--;
			}
		}
	}

	public void LateUpdate()
	{
		// Queued voice clips play one after another: the next starts only once the shared source
		// has finished the one before.
		if (voiceClipsToPlay.Count > 0 && !voiceAudioSource.isPlaying)
		{
			voiceAudioSource.clip = voiceClipsToPlay[0];
			voiceClipsToPlay.RemoveAt(0);
			PlaySoundEffect(voiceAudioSource);
		}
	}

	public void Start()
	{
		// This makes the voice source ignore AudioListener.volume.
		voiceAudioSource.ignoreListenerVolume = true;
		musicLevel = 6;
		sfxLevel = 10;
		if (PlayerPrefs.HasKey("MusicVolumeLevel"))
		{
			musicLevel = PlayerPrefs.GetInt("MusicVolumeLevel");
		}
		if (PlayerPrefs.HasKey("SfxVolumeLevel"))
		{
			sfxLevel = PlayerPrefs.GetInt("SfxVolumeLevel");
		}
	}

	public void AddVoiceClipToQueue(AudioClip newClip)
	{
		voiceClipsToPlay.Add(newClip);
	}

	public void UpdateMusicAudioSourceVolumes()
	{
		float musicMultiplier = musicLevel * 0.1f;
		foreach (AudioSource audioSource in musicAudioSources)
		{
			if (audioSource != null)
			{
				// IndexOf finds the matching original volume. An original of 0.8 at level 5
				// becomes 0.4.
				int i = musicAudioSources.IndexOf(audioSource);
				audioSource.volume = origMusicVolumes[i] * musicMultiplier;
			}
		}
	}

	public void UpdateSoundEffectAudioSourceVolumes()
	{
		float sfxMultiplier = sfxLevel * 0.1f;
		// Only helpers of Default type under the level creator are rescaled, each from its own
		// origVolume.
		AudioSourceHelper[] sounds = LevelCreator.GetLevelCreator().gameObject.GetComponentsInChildren<AudioSourceHelper>();
		foreach (AudioSourceHelper soundHelper in sounds)
		{
			if (soundHelper.type == AudioSourceType.Default)
			{
				soundHelper.source.volume = soundHelper.origVolume * sfxMultiplier;
			}
		}
	}

	public void PlayMusic(AudioSource aSource)
	{
		// A source is registered once, with its unscaled volume. Later calls only replay it.
		if (!musicAudioSources.Contains(aSource))
		{
			musicAudioSources.Add(aSource);
			origMusicVolumes.Add(aSource.volume);
			aSource.volume = aSource.volume * (musicLevel * 0.1f);
		}
		aSource.Play();
	}

	public void DecreaseCoinHitSoundsPlaying()
	{
		coinHitSoundsPlaying--;
	}

	public void DecreaseGibLandingSoundsPlaying()
	{
		gibLandingSoundsPlaying--;
	}

	public void PlaySoundEffect(AudioSource aSource)
	{
		if (!aSource.gameObject.activeSelf)
		{
			return;
		}
		// Each clip gets its own factor, and unlisted clips use 1.
		float volumeMultiplier = 0f;
		bool playSound = true;
		if (aSource.clip == clip_crit)
		{
			volumeMultiplier = 0.5f;
		}
		else if (aSource.clip == clip_corkLanding)
		{
			volumeMultiplier = 0.8f;
		}
		else if (aSource.clip == clip_coinHitBlock)
		{
			// At most five coin-hit sounds may count at once. Further requests are dropped until
			// the counter falls.
			if (coinHitSoundsPlaying < 5)
			{
				volumeMultiplier = 0.15f;
				coinHitSoundsPlaying++;
			}
			else
			{
				playSound = false;
			}
		}
		else if (aSource.clip == clip_elevatorFootstep)
		{
			volumeMultiplier = 0.33f;
		}
		else if (aSource.clip == clip_gibLand)
		{
			if (gibLandingSoundsPlaying < 5)
			{
				volumeMultiplier = 0.4f;
				gibLandingSoundsPlaying++;
			}
			else
			{
				playSound = false;
			}
		}
		else if (aSource.clip == clip_heroFootstep2)
		{
			volumeMultiplier = 0.5f;
		}
		else if (aSource.clip == clip_iceWandBoltSpawn)
		{
			volumeMultiplier = 0.3f;
		}
		else if (aSource.clip == clip_pinwheelAboutFace)
		{
			volumeMultiplier = 0.8f;
		}
		else if (aSource.clip == clip_pinwheelHit)
		{
			volumeMultiplier = 0.8f;
		}
		else if (aSource.clip == clip_rocketLauncherExplosion)
		{
			volumeMultiplier = 0.65f;
		}
		else if (aSource.clip == clip_shieldDown)
		{
			volumeMultiplier = 0.25f;
		}
		else if (aSource.clip == clip_shieldUp)
		{
			volumeMultiplier = 0.25f;
		}
		else if (aSource.clip == clip_weaponWheelSlotSelect)
		{
			volumeMultiplier = 0.5f;
		}
		else if (aSource.clip == clip_zaerieBounce)
		{
			volumeMultiplier = 0.25f;
		}
		else if (aSource.clip == clip_zaerieBuzz)
		{
			volumeMultiplier = 0.3f;
		}
		else if (aSource.clip == clip_bloatJump)
		{
			volumeMultiplier = 0.5f;
		}
		else if (aSource.clip == clip_bloatTap)
		{
			volumeMultiplier = 0.66f;
		}
		else if (aSource.clip == clip_shrineStoneHeartbeat)
		{
			volumeMultiplier = 0.5f;
		}
		else
		{
			volumeMultiplier = 1f;
		}
		if (playSound && aSource.gameObject.activeInHierarchy)
		{
			// The volume is set fresh on each play rather than scaled from its last value.
			// sfxLevel 8 with the crit clip gives 0.8 × 0.5 = 0.4.
			aSource.volume = sfxLevel * 0.1f * volumeMultiplier;
			aSource.Play();
		}
	}

	public void RaiseMusicLevel()
	{
		musicLevel++;
		// Clamped at 10 before the rescale and save.
		if (musicLevel > 10)
		{
			musicLevel = 10;
		}
		UpdateMusicAudioSourceVolumes();
		SavePrefs();
	}

	public void LowerMusicLevel()
	{
		musicLevel--;
		if (musicLevel < 0)
		{
			musicLevel = 0;
		}
		UpdateMusicAudioSourceVolumes();
		SavePrefs();
	}

	public void RaiseSfxLevel()
	{
		sfxLevel++;
		if (sfxLevel > 10)
		{
			sfxLevel = 10;
		}
		UpdateSoundEffectAudioSourceVolumes();
		SavePrefs();
		// The key-pickup sound plays at the new level so the change can be heard.
		ui.vm.PlaySoundEffect(ui.hero.keyPickupSound);
	}

	public void LowerSfxLevel()
	{
		sfxLevel--;
		if (sfxLevel < 0)
		{
			sfxLevel = 0;
		}
		UpdateSoundEffectAudioSourceVolumes();
		SavePrefs();
		ui.vm.PlaySoundEffect(ui.hero.keyPickupSound);
	}

	public void SavePrefs()
	{
		// Both levels are always written together.
		PlayerPrefs.SetInt("MusicVolumeLevel", musicLevel);
		PlayerPrefs.SetInt("SfxVolumeLevel", sfxLevel);
		PlayerPrefsManager.SavePlayerPrefs();
	}
}
