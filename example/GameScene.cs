/*
 * Builds the whole level in code: UI, volume manager, heroes with axes, monsters, a boss, blocks,
 * a vsync terminal and waypoints, with each object's references wired by hand. It then runs one
 * frame so Awake and Start fire before the music starts. Run turns a text command into an action,
 * either a fixed one from the commands table or a parsed one, advances one or more frames and
 * returns Report. Report keeps counters of the combat-log lines, objects and state lines it has
 * already printed, so each call shows only what is new since the previous one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the level in code as its scene would hold it, runs it frame by
/// frame on the player's commands and reports what the player would see and hear.
/// </summary>
public class GameScene
{
	public MyUI ui;
	public VolumeManager vm;
	public Hero hero;
	public Axe axe;
	public GameObject room;
	public List<Monster> monsters = new List<Monster>();
	public Boss boss;
	public GameObject cage;
	public WallBlock wall;
	public VsyncTerminal terminal;
	public List<Waypoint> waypoints = new List<Waypoint>();
	public WaypointManager waypointManager;
	public WarningMessage warning;
	public WeaponEffectsPool pool;
	public AudioSource musicSource;
	public AudioSource levelSound;
	public AudioSource effectSource;
	/// <summary>
	/// Clips by name, filled from the volume manager's clip fields so that the play command can
	/// look them up.
	/// </summary>
	public Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
	private Dictionary<string, Action> commands;
	/// <summary>
	/// How many combat-log lines have already been reported; Report starts reading from this index
	/// on each call.
	/// </summary>
	private int logLinesSeen;
	/// <summary>
	/// The text the newest log line had at the previous report, used to spot an entry edited in
	/// place.
	/// </summary>
	private string lastLogLine = "";
	/// <summary>
	/// How many engine objects have already been checked for floating texts.
	/// </summary>
	private int objectsSeen;
	/// <summary>
	/// The state lines of the previous report, compared with the new ones position by position.
	/// </summary>
	private List<string> lastState = new List<string>();

	public GameScene(params string[] playerNames)
	{
		// Clears the shared object list, sound list, buttons and clock, so a second scene starts
		// at time 0 with no objects left from an earlier one.
		EngineLoop.Reset();
		GameObject uiObject = new GameObject("UI");
		ui = uiObject.AddComponent<MyUI>();
		ui.gameInfo = new GameInfo();
		ui.combatLog = uiObject.AddComponent<CombatLog>();
		ui.combatLog.axeTexture = new Texture { name = "axe" };
		ui.combatLog.wallTexture = new Texture { name = "wall" };
		ui.combatLog.vsyncTerminalTexture = new Texture { name = "vsyncTerminal" };
		ui.weaponWheel = Make("WeaponWheel", 0f, uiObject, 0, false).AddComponent<WeaponWheel>();
		ui.youHaveDied = Make("YouHaveDied", 0f, uiObject, 0, false);
		waypointManager = uiObject.AddComponent<WaypointManager>();
		warning = Make("WarningMessage", 0f, uiObject).AddComponent<WarningMessage>();
		warning.ui = ui;
		warning.text = Make("Text", 0f, warning.gameObject).AddComponent<GUIText>();
		warning.shadow = Make("Shadow", 0f, warning.gameObject).AddComponent<GUIText>();
		warning.glow = Make("Glow", 0f, warning.gameObject, 0, false).AddComponent<GUITexture>();
		vm = uiObject.AddComponent<VolumeManager>();
		vm.ui = ui;
		ui.vm = vm;
		vm.voiceClipsToPlay = new List<AudioClip>();
		vm.voiceAudioSource = Sound("voice", uiObject);
		// Every public AudioClip field of the volume manager gets a half-second clip, which is
		// also put in clips under the clip's name.
		foreach (FieldInfo field in typeof(VolumeManager).GetFields())
		{
			if (field.FieldType == typeof(AudioClip))
			{
				// The clip keeps the field name from its sixth character on; a field name shorter
				// than five characters would make Substring throw.
				AudioClip clip = new AudioClip { name = field.Name.Substring(5), length = 0.5f };
				clips[clip.name] = clip;
				field.SetValue(vm, clip);
			}
		}
		effectSource = Sound("effect", uiObject);
		musicSource = Sound("music", uiObject);
		musicSource.volume = 0.5f;
		// At 600 seconds, isPlaying stays true for 30000 frames of 0.02 s after the music starts.
		musicSource.clip.length = 600f;
		new GameObject("ShrineEffectsManager").AddComponent<ShrineEffectsManager>();
		pool = new GameObject("WeaponEffectsPool").AddComponent<WeaponEffectsPool>();

		LevelCreator levelCreator = new GameObject("LevelCreator").AddComponent<LevelCreator>();
		room = Make("Room", 0f, levelCreator.gameObject);
		room.AddComponent<LevelCreatorRoom>();
		levelCreator.currentLevelContainer = room;
		levelSound = Sound("waterfall", room);
		levelSound.volume = 0.8f;
		// The helper's Awake runs in the first frame and records the volume as its original
		// volume, so 0.8 has to be set before that frame.
		levelSound.gameObject.AddComponent<AudioSourceHelper>();

		// At least one hero is always made: with no names, a single hero named "Player 1".
		for (int i = 0; i < Math.Max(playerNames.Length, 1); i++)
		{
			GameObject heroObject = Make("Hero" + (i + 1), 0f, null, 9);
			heroObject.tag = "Hero";
			heroObject.AddComponent<BoxCollider2D>();
			Hero newHero = heroObject.AddComponent<Hero>();
			// Numbers count from 1 and must be set before the first frame, because Hero.Awake
			// makes the hero numbered 1 the one GetHero returns and HeroInput builds button names
			// such as "P1Attack" from the number.
			newHero.player.number = i + 1;
			newHero.ui = ui;
			newHero.levelCreator = levelCreator;
			newHero.rightArm = Make("RightArm", 0f, heroObject, 9);
			newHero.leftArm = Make("LeftArm", 0f, heroObject, 9);
			newHero.keyPickupSound = Sound("keyPickup", heroObject);
			newHero.baseDamage = 2;
			newHero.passives.gear_baseDamage = 1;
			newHero.passives.gear_axeDamage = 1;
			newHero.passives.gear_meleeDamage = 1;
			newHero.passives.gear_healthOnHit = 1;
			ui.gameInfo.heroes.Add(newHero);
			// Names are added in hero order, so Report finds a hero's name at its number minus
			// one.
			ui.gameInfo.playerNames.Add(i < playerNames.Length ? playerNames[i] : "Player 1");

			GameObject axeObject = Make("Axe", 0.5f, heroObject, 9, false);
			axeObject.AddComponent<AudioSource>().clip = new AudioClip { name = "swing", length = 0.3f };
			Axe newAxe = axeObject.AddComponent<Axe>();
			newAxe.localPosition = new Vector3(0.5f, 0f, 0f);
			newAxe.baseDamage = 2;
			newAxe.coldEffect = Make("ColdEffect", 0f, axeObject, 9, false);
			newAxe.fireEffect = Make("FireEffect", 0f, axeObject, 9, false);
			newAxe.hitSomethingSolidSound = Sound("hitSolid", axeObject);
			newAxe.point = Make("Point", 1f, axeObject, 9);
			newAxe.smallCircle = Circle(Make("SmallCircle", 0.5f, axeObject, 9), 0.3f);
			newAxe.bigCircle = Circle(Make("BigCircle", 0.8f, axeObject, 9), 0.6f);
			newAxe.circles.Add(newAxe.smallCircle);
			newAxe.circles.Add(newAxe.bigCircle);
			newAxe.Init(newHero);
		}
		// Commands and reports act on player 1's hero and its axe.
		hero = ui.gameInfo.heroes[0];
		ui.hero = hero;
		axe = hero.gameObject.GetComponentsInChildren<Axe>()[0];
		pool.axeDoubleDamageEffects.Add(Make("DoubleDamageEffect", 0f, axe.gameObject, 9).AddComponent<WeaponEffect>());

		monsters.Add(MakeMonster("Bloat", EntityType.Bloat, 3f));
		monsters.Add(MakeMonster("Zaerie", EntityType.Zaerie, 6f));
		boss = Make("Golem", 9f, room).AddComponent<Boss>();
		boss.nameKey = "Boss_Golem";
		foreach (float x in new float[] { -0.2f, 0.2f })
		{
			GameObject bossBody = Make("BossBody", x, boss.gameObject, 8);
			bossBody.tag = "BossBody";
			Circle(bossBody, 0.3f);
			bossBody.AddComponent<BossBody>().boss = boss;
		}
		Make("Spikes", 12f, room).AddComponent<BoxCollider2D>().gameObject.tag = "Spikes";
		cage = Make("TheCage", 15f, room);
		cage.tag = "Block";
		cage.AddComponent<BoxCollider2D>();
		cage.AddComponent<Rigidbody2D>();
		wall = Make("WallBlock(Clone)", 18f, room).AddComponent<WallBlock>();
		wall.gameObject.tag = "Block";
		wall.boxColliders = new List<BoxCollider2D> { wall.gameObject.AddComponent<BoxCollider2D>() };
		terminal = Make("VsyncTerminal", 21f, room).AddComponent<VsyncTerminal>();
		terminal.dot = Make("Dot", 0f, terminal.gameObject).AddComponent<SpriteRenderer>();
		terminal.greenColor = new Color(0f, 1f, 0f, 1f);
		terminal.redColor = new Color(1f, 0f, 0f, 1f);
		terminal.enableSound = Sound("vsyncEnable", terminal.gameObject);
		terminal.disableSound = Sound("vsyncDisable", terminal.gameObject);
		// Two waypoints, at x 24 and 27, named Waypoint1 and Waypoint2; "touch 1" picks the first.
		foreach (float x in new float[] { 24f, 27f })
		{
			Waypoint waypoint = Make("Waypoint" + (waypoints.Count + 1), x, room).AddComponent<Waypoint>();
			waypoint.pattern = Make("Pattern", 0f, waypoint.gameObject);
			waypoints.Add(waypoint);
		}

		// Keys are matched against the command's words rejoined with single spaces, so "music
		// up" also matches "music up".
		commands = new Dictionary<string, Action>
		{
			{ "attack", () => Input.SetButton("P1Attack", true) },
			{ "release", () => Input.SetButton("P1Attack", false) },
			{ "shield", () => Input.SetButton("P1ShieldBlock", true) },
			{ "unshield", () => Input.SetButton("P1ShieldBlock", false) },
			{ "wheel", () => ui.weaponWheel.gameObject.SetActive(!ui.weaponWheel.IsActive()) },
			{ "music up", vm.RaiseMusicLevel },
			{ "music down", vm.LowerMusicLevel },
			{ "sfx up", vm.RaiseSfxLevel },
			{ "sfx down", vm.LowerSfxLevel },
			{ "use vsync", terminal.ToggleVsync }
		};
		// Runs Awake and Start on every active behaviour just built, before the music is played.
		EngineLoop.Frame();
		vm.PlayMusic(musicSource);
	}

	/// <summary>
	/// Runs one command, then a frame (or as many as wait says), and reports what changed.
	/// </summary>
	public string Run(string command)
	{
		// Empty entries are dropped, so extra spaces don't shift the argument; an empty command
		// has no words and falls through to the error reply.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1] : "";
		// One frame, unless the command is "wait".
		int frames = 1;
		Action plainCommand;
		try
		{
			// Whole commands, including multiword ones, are tried first; anything else is
			// dispatched by its first word.
			if (commands.TryGetValue(string.Join(" ", words), out plainCommand))
			{
				plainCommand();
			}
			else
			{
				switch (words.Length > 0 ? words[0] : "")
				{
				case "walk":
					// Invariant culture makes "1.5" parse the same way under any system locale.
					hero.transform.localPosition = new Vector3(float.Parse(argument, CultureInfo.InvariantCulture), 0f, 0f);
					break;
				case "touch":
					// Sends the waypoint's trigger message with the hero's collider, as if the
					// hero had walked in; "touch 3" indexes 2 in a two-item list and throws
					// ArgumentOutOfRangeException, an ArgumentException that the handler below
					// catches.
					waypoints[int.Parse(argument) - 1].gameObject.SendMessage("OnTriggerEnter2D", hero.GetComponent<BoxCollider2D>());
					break;
				case "play":
					// An unknown clip name throws KeyNotFoundException and gives the error reply.
					effectSource.clip = clips[argument];
					vm.PlaySoundEffect(effectSource);
					break;
				case "voice":
					// Each word after "voice" is queued as a one-second clip of that name.
					for (int i = 1; i < words.Length; i++)
					{
						vm.AddVoiceClipToQueue(new AudioClip { name = words[i], length = 1f });
					}
					break;
				case "shrine":
					ShrineEffectsManager.Global.doubleDamageEffectIsActive = On(argument);
					break;
				case "cold":
					axe.coldEffect.SetActive(On(argument));
					break;
				case "fire":
					axe.fireEffect.SetActive(On(argument));
					break;
				case "health":
					// "health 1 50" sets player 1's hero to 50; when the value is missing,
					// words[2] throws IndexOutOfRangeException.
					ui.gameInfo.heroes[int.Parse(argument) - 1].health = int.Parse(words[2]);
					break;
				case "pause":
					// At time scale 0 frames still run, but deltaTime is 0 and the clock stands
					// still.
					Time.timeScale = On(argument) ? 0f : 1f;
					break;
				case "wait":
					// Only sets the frame count: "wait 50" runs 50 frames, one second at 0.02 s
					// each, and 0 or less runs none.
					frames = int.Parse(argument);
					break;
				default:
					// Unknown first words throw, so they get the same error reply as bad
					// arguments.
					throw new FormatException();
				}
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is KeyNotFoundException || e is OverflowException)
		{
			// Returns before any frame runs and before Report, so a bad command leaves both the
			// scene and the report counters unchanged.
			return "error: unknown command or bad argument: " + command + "\n";
		}
		for (int i = 0; i < frames; i++)
		{
			EngineLoop.Frame();
		}
		return Report();
	}

	/// <summary>
	/// What changed since the last report: combat-log lines, floating texts, sounds that started,
	/// then every line of the state that is new.
	/// </summary>
	public string Report()
	{
		StringBuilder report = new StringBuilder();
		List<CombatLogEvent> log = ui.combatLog.events;
		// Checks whether the last line already reported has been edited since, as EditLastEntry
		// does, and if so prints its new text.
		if (logLinesSeen > 0 && log[logLinesSeen - 1].text != lastLogLine)
		{
			report.Append("combat log, rewritten: " + log[logLinesSeen - 1].text + "\n");
		}
		for (; logLinesSeen < log.Count; logLinesSeen++)
		{
			report.Append("combat log: " + log[logLinesSeen].text + "\n");
		}
		// Recorded after the new lines are read, so the next call compares against the text the
		// newest line has now.
		lastLogLine = ui.combatLog.GetLastEntry();
		// Objects before objectsSeen are skipped, so each floating text is reported once, in the
		// first report after it appears, even if it has gone inactive by then.
		for (; objectsSeen < EngineLoop.objects.Count; objectsSeen++)
		{
			FloatingText floatingText = EngineLoop.objects[objectsSeen].GetComponent<FloatingText>();
			if (floatingText != null)
			{
				report.Append("floating text: " + floatingText.text + " (size " + floatingText.fontSize + ")\n");
			}
		}
		foreach (string sound in EngineLoop.soundsStarted)
		{
			report.Append("sound: " + sound + "\n");
		}
		// Cleared so that each sound is reported once.
		EngineLoop.soundsStarted.Clear();
		List<string> state = new List<string>();
		// An inactive warning reads "turned off" and an empty string reads "none"; a multiline
		// message is trimmed and its line breaks are shown as " / ".
		state.Add("warning: " + (!warning.gameObject.activeSelf ? "turned off" : (warning.currentString == "" ? "none" : warning.currentString.Trim().Replace("\n", " / "))) + (warning.glow.gameObject.activeInHierarchy ? ", glow " + warning.glow.pixelInset.height + " high" : ", no glow"));
		state.Add("music level " + vm.musicLevel + ", effects level " + vm.sfxLevel);
		// Only vSyncCount 1 counts as on; the dot is reported red unless its colour equals the
		// green colour exactly.
		state.Add("vsync " + (QualitySettings.vSyncCount == 1 ? "on" : "off") + ", dot " + (terminal.dot.color.Equals(terminal.greenColor) ? "green" : "red"));
		state.Add("waypoint B: " + (waypointManager.waypointB == null ? "none" : waypointManager.waypointB.gameObject.name + " in " + waypointManager.roomB.gameObject.name));
		foreach (Hero eachHero in ui.gameInfo.heroes)
		{
			// One line per hero, with the name looked up by the hero's number minus one.
			state.Add(ui.gameInfo.playerNames[eachHero.player.number - 1] + ": health " + eachHero.health + ", attacks " + eachHero.stats.attacksPerformed + ", damage dealt " + eachHero.stats.damageDealt);
		}
		// Lines are compared by position: the first report prints all of them, and later reports
		// print only the lines that differ from the same line last time.
		for (int i = 0; i < state.Count; i++)
		{
			if (i >= lastState.Count || state[i] != lastState[i])
			{
				report.Append(state[i] + "\n");
			}
		}
		lastState = state;
		return report.ToString();
	}

	/// <summary>
	/// Accepts only "on" or "off"; anything else throws FormatException, which Run turns into its
	/// error reply.
	/// </summary>
	private static bool On(string argument)
	{
		if (argument != "on" && argument != "off")
		{
			throw new FormatException();
		}
		return argument == "on";
	}

	/// <summary>
	/// Places the object at x, with y and z at 0, under the parent or at the root when the parent
	/// is null; an inactive object skips every frame phase until it is activated.
	/// </summary>
	private static GameObject Make(string name, float x, GameObject parent, int layer = 0, bool active = true)
	{
		GameObject obj = new GameObject(name);
		obj.transform.localPosition = new Vector3(x, 0f, 0f);
		obj.transform.parent = parent == null ? null : parent.transform;
		obj.layer = layer;
		obj.SetActive(active);
		return obj;
	}

	/// <summary>
	/// Each sound gets its own child object named after its one-second clip, so reported sounds
	/// carry the clip names.
	/// </summary>
	private static AudioSource Sound(string clipName, GameObject parent)
	{
		AudioSource source = Make(clipName, 0f, parent).AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clipName, length = 1f };
		return source;
	}

	private static CircleCollider2D Circle(GameObject obj, float radius)
	{
		CircleCollider2D circle = obj.AddComponent<CircleCollider2D>();
		circle.radius = radius;
		return circle;
	}

	/// <summary>
	/// Registers the monster's name as its combat-log icon at index 0, the left side, and starts
	/// its icicles inactive.
	/// </summary>
	private Monster MakeMonster(string name, EntityType entityType, float x)
	{
		GameObject monsterObject = Make(name, x, room, 8);
		monsterObject.tag = "Monster";
		Circle(monsterObject, 0.3f);
		monsterObject.AddComponent<Rigidbody2D>();
		Monster monster = monsterObject.AddComponent<Monster>();
		monster.entityType = entityType;
		monster.floatingTextSpawnPoint = Make("FloatingTextSpawnPoint", 0f, monsterObject);
		monster.icicles = Make("Icicles", 0f, monsterObject, 0, false);
		ui.combatLog.entityTextures[entityType] = new Texture[] { new Texture { name = name } };
		return monster;
	}
}
