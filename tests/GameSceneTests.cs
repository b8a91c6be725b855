using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the scripts do, then the rules they rest on, all through the example's scene and its
/// commands.
/// </summary>
public class GameSceneTests
{
	private const string YourAxe = "Your <color=#d5bdaf>Axe</color>";
	private string prefsFile = Path.GetTempFileName();

	public GameSceneTests()
	{
		Environment.SetEnvironmentVariable("PLAYER_PREFS_FILE", prefsFile);
	}

	private static GameScene Scene(params string[] playerNames)
	{
		GameScene scene = new GameScene(playerNames);
		scene.ui.gameInfo.heroes.ForEach(hero => hero.criticalChance = 0f);
		scene.Report();
		return scene;
	}

	private static string Run(GameScene scene, params string[] commands)
	{
		return string.Concat(commands.Select(scene.Run));
	}

	private static string[] Log(GameScene scene)
	{
		return scene.ui.combatLog.events.Select(entry => entry.text).ToArray();
	}

	[Fact]
	public void SwingAtMonsters()
	{
		GameScene scene = Scene();
		Monster bloat = scene.monsters[0];
		string output = Run(scene, "health 1 50", "cold on", "fire on", "walk 1", "attack");
		Assert.Contains("combat log: " + YourAxe + " assaulted <color=#e05a47>Bloat</color> for 7 damage\nfloating text: 7 (size 40)\nsound: swing", output);
		Assert.Contains("Player 1: health 51, attacks 1, damage dealt 7", output);
		Assert.Equal(new Texture[] { scene.ui.combatLog.axeTexture, scene.ui.combatLog.axeTexture, scene.ui.combatLog.entityTextures[EntityType.Bloat][0] }, scene.ui.combatLog.events[0].textures);
		Assert.Equal(46.2798f, scene.hero.rightArm.transform.localEulerAngles.z);
		Assert.True(bloat.icicles.activeSelf);
		Assert.True(bloat.GetComponent<Rigidbody2D>().velocity.x > 0f);
		Run(scene, "release", "wait 160");
		Assert.Equal(123.6473f, scene.hero.rightArm.transform.localEulerAngles.z);
		Assert.Empty(scene.axe.creaturesAttacked);
		Assert.Equal(20, bloat.health);
	}

	[Fact]
	public void SwingAtABossHitsItOnce()
	{
		GameScene scene = Scene();
		Run(scene, "walk 7.5", "attack");
		Assert.Equal(new[] { YourAxe + " assaulted <color=#ffffff>Golem</color> for 7 damage" }, Log(scene));
		Assert.Equal(93, scene.boss.health);
	}

	[Fact]
	public void SwingAtSomethingSolid()
	{
		GameScene scene = Scene();
		string output = Run(scene, "walk 10", "attack", "release", "walk 10.5", "attack", "release", "attack", "release", "walk 13.5", "attack", "release", "walk 16.5", "attack");
		Assert.Equal(new[] { YourAxe + " deflected off a <color=#9e9e9e>Spike Trap</color>", YourAxe + " deflected off the cage", YourAxe + " deflected off a wall" }, Log(scene));
		Assert.True(scene.cage.GetComponent<Rigidbody2D>().velocity.y > 0f);
		Assert.Contains("sound: hitSolid", output);
	}

	[Fact]
	public void NoSwingWhenTheHeroCannotAttack()
	{
		GameScene scene = Scene();
		Run(scene, "walk 1", "shield", "attack", "release", "unshield", "wheel", "attack", "release", "wheel", "pause on", "attack", "release", "pause off", "health 1 0", "attack", "release");
		Assert.Equal(0, scene.hero.stats.attacksPerformed);
		Assert.Empty(Log(scene));
		Run(scene, "health 1 100", "attack");
		Assert.Equal(1, scene.hero.stats.attacksPerformed);
	}

	[Fact]
	public void ShrineDoublesDamageWithoutMakingItCritical()
	{
		GameScene scene = Scene();
		Assert.Contains("floating text: 14 (size 40)", Run(scene, "shrine on", "walk 1", "attack", "release"));
		scene.hero.criticalChance = 1f;
		Assert.Contains("floating text: 28 (size 50)", Run(scene, "attack"));
	}

	[Fact]
	public void AwakeNamesTheAxeAndInitBindsTheHero()
	{
		GameScene scene = Scene();
		Assert.Equal("<color=#d5bdaf>Axe</color>", scene.axe.axeString);
		Assert.Same(scene.hero, scene.axe.hero);
		Assert.Equal(123.6473f, scene.hero.rightArm.transform.localEulerAngles.z);
		Assert.Equal(8.91033f, scene.hero.leftArm.transform.localEulerAngles.z);
		Assert.Equal(-90f, scene.axe.transform.localEulerAngles.z);
		Assert.Equal(new Vector3(0.2073303f, 0.2073303f, 1f), scene.axe.transform.localScale);
		Assert.True(scene.axe.gameObject.activeSelf);
	}

	[Fact]
	public void LevelsStartFromTheSavedOnesAndChangeEverySound()
	{
		PlayerPrefs.SetInt("MusicVolumeLevel", 3);
		GameScene scene = Scene();
		string output = Run(scene, "music up", "sfx down");
		Assert.Contains("music level 4, effects level 9", output);
		Assert.Contains("sound: keyPickup at volume 0.9", output);
		Assert.Equal(0.2f, scene.musicSource.volume, 4);
		Assert.Equal(0.72f, scene.levelSound.volume, 4);
		Assert.Contains("MusicVolumeLevel=4", File.ReadAllText(prefsFile));
	}

	[Fact]
	public void PlayMusicRecordsTheOriginalVolumeOnce()
	{
		GameScene scene = Scene();
		scene.vm.PlayMusic(scene.musicSource);
		Assert.Equal(0.3f, scene.musicSource.volume, 4);
		Assert.Equal(new[] { 0.5f }, scene.vm.origMusicVolumes);
	}

	[Fact]
	public void PlaySoundEffectUsesTheClipsMultiplier()
	{
		GameScene scene = Scene();
		Assert.Contains("sound: crit at volume 0.5", Run(scene, "play crit"));
		scene.effectSource.gameObject.SetActive(false);
		Assert.DoesNotContain("sound:", Run(scene, "play crit"));
	}

	[Fact]
	public void QueuedVoiceClipsPlayOneAfterAnother()
	{
		GameScene scene = Scene();
		Assert.Contains("sound: a", Run(scene, "voice a b c", "wait 45"));
		Assert.Equal("a", scene.vm.voiceAudioSource.clip.name);
		Assert.Contains("sound: b", Run(scene, "wait 10"));
	}

	[Fact]
	public void VsyncTerminalTogglesAndKeepsTheChoice()
	{
		GameScene scene = Scene();
		Assert.Contains("EnableVsync=1", File.ReadAllText(prefsFile));
		string output = Run(scene, "use vsync");
		Assert.Contains("combat log: You disabled vertical sync\nfloating text: VSync Disabled (size 32)\nsound: vsyncDisable", output);
		Assert.Contains("vsync off, dot red", output);
		Scene();
		Assert.Equal(0, QualitySettings.vSyncCount);
	}

	[Fact]
	public void WarningsShowALowOrFallenHero()
	{
		GameScene scene = Scene();
		Assert.Contains("warning: Your health is low!, glow 147 high", Run(scene, "health 1 25"));
		Assert.Contains("warning: You have fallen!, glow 147 high", Run(scene, "health 1 0"));
		Assert.Contains("warning: none, no glow", Run(scene, "health 1 100"));
	}

	[Fact]
	public void ATouchedWaypointBecomesWaypointB()
	{
		GameScene scene = Scene();
		Assert.NotEqual(0f, scene.waypoints[0].pattern.transform.localEulerAngles.z);
		Assert.Equal(1f, Math.Abs(scene.waypoints[0].pattern.transform.localScale.x));
		Assert.Contains("waypoint B: Waypoint2 in Room", Run(scene, "touch 2"));
	}

	[Fact]
	public void WeaponEffectKeepsUnitScaleAndStaysUpright()
	{
		GameScene scene = Scene();
		WeaponEffect effect = scene.pool.axeDoubleDamageEffects[0];
		effect.transform.localEulerAngles = new Vector3(0f, 0f, 45f);
		Run(scene, "wait 1");
		Assert.Same(scene.axe.transform, effect.transform.parent);
		Assert.Equal(Vector3.one, effect.transform.localScale);
		Assert.Equal(Vector3.zero, effect.transform.localEulerAngles);
	}

	[Fact]
	public void PoolAndWallBlockHoldTheirParts()
	{
		GameScene scene = Scene();
		Assert.Same(scene.pool, WeaponEffectsPool.Global);
		Assert.Single(WeaponEffectsPool.Global.axeDoubleDamageEffects);
		Assert.Same(scene.wall.GetComponent<BoxCollider2D>(), Assert.Single(scene.wall.boxColliders));
	}

	[Fact]
	public void RepeatedHitsMergeIntoOneLineAndAnotherMonsterGetsItsOwn()
	{
		GameScene scene = Scene();
		Run(scene, "walk 1", "attack", "release", "attack", "release", "walk 4", "attack");
		Assert.Equal(new[] { YourAxe + " assaulted <color=#e05a47>Bloat</color> for 14 damage", YourAxe + " assaulted <color=#e05a47>Zaerie</color> for 7 damage" }, Log(scene));
	}

	[Fact]
	public void ACreatureHitCancelsTheSolidResponse()
	{
		GameScene scene = Scene();
		scene.monsters[1].transform.localPosition = new Vector3(15f, 0f, 0f);
		Run(scene, "walk 13.5", "attack");
		Assert.DoesNotContain(Log(scene), line => line.Contains("cage"));
		Assert.Equal(0f, scene.cage.GetComponent<Rigidbody2D>().velocity.y);
	}

	[Fact]
	public void LevelsClampAt0And10()
	{
		GameScene scene = Scene();
		Run(scene, Enumerable.Repeat("music down", 7).Append("sfx up").ToArray());
		Assert.Equal(0, scene.vm.musicLevel);
		Assert.Equal(10, scene.vm.sfxLevel);
	}

	[Fact]
	public void CoinAndGibSoundsAreCappedAtFiveAndDrainOneEveryTenthOfASecond()
	{
		GameScene scene = Scene();
		foreach (string clip in new[] { "coinHitBlock", "gibLand" })
		{
			scene.effectSource.clip = scene.clips[clip];
			string sounds = "";
			for (int i = 0; i < 8; i++)
			{
				sounds += i == 6 ? Run(scene, "wait 6") : "";
				scene.vm.PlaySoundEffect(scene.effectSource);
			}
			Assert.Equal(6, (sounds + scene.Report()).Split("sound:").Length - 1);
		}
	}

	[Fact]
	public void SeveralHeroesGetNamedWarningsAndTheGlowGrowsToFourLines()
	{
		GameScene scene = Scene("Ann", "Bob", "Cid", "Dee");
		Assert.Contains("warning: Ann has fallen!, glow 147 high", Run(scene, "health 1 0"));
		Assert.Contains("warning: Ann has fallen! / Bob's health is low!, glow 147 high", Run(scene, "health 2 10"));
		Assert.Equal(-102f, scene.warning.glow.pixelInset.y);
		Assert.Contains("glow 161 high", Run(scene, "health 3 10"));
		Assert.Contains("glow 207 high", Run(scene, "health 4 10"));
	}

	[Fact]
	public void TheDeathScreenWaitsForEveryHeroAndTurnsTheWarningOff()
	{
		GameScene scene = Scene("Ann", "Bob");
		Run(scene, "health 1 0", "wait 60");
		Assert.True(scene.warning.gameObject.activeSelf);
		Assert.Contains("warning: turned off", Run(scene, "health 2 0", "wait 60"));
	}

	[Fact]
	public void AWaypointThatIsAlreadyAnEndpointStaysAsItIs()
	{
		GameScene scene = Scene();
		scene.waypointManager.waypointA = scene.waypoints[0];
		Run(scene, "touch 2", "touch 1");
		Assert.Same(scene.waypoints[1], scene.waypointManager.waypointB);
	}

	[Fact]
	public void InGermanThePossessiveAgreesWithTheAxe()
	{
		PlayerPrefs.SetString("Language", "German");
		GameScene scene = Scene();
		Assert.Contains("Deine <color=#d5bdaf>Axt</color> traf <color=#e05a47>Blähling</color> für 7 Schaden", Run(scene, "walk 1", "attack"));
	}
}
