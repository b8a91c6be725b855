/*
 * Runs the hero's axe. Each frame it first re-applies the weapon's local position. On the frame
 * the attack button goes down, it lowers the arm, works out the damage and tests every collider in
 * circles for overlaps. Monsters and bosses are hit at most once per swing through the shared
 * creaturesAttacked set, and each hit writes a combat-log line. Block, pinwheel and spike contacts
 * count only when the small circle finds them. When the button is released, the arm is raised
 * again and the per-swing state is cleared. Init must supply the hero before anything happens.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Axe : Weapon2
{
	/// <summary>
	/// Shared by every axe. It is wrapped around the localised name in Awake to build the rich-text
	/// axeString.
	/// </summary>
	public static string fontColor = "#d5bdaf";
	/// <summary>
	/// Set only by Init. While it is null, LateUpdate returns at once.
	/// </summary>
	public Hero hero;
	public GameObject point;
	public CircleCollider2D bigCircle;
	public CircleCollider2D smallCircle;
	/// <summary>
	/// Every collider listed here is tested on each swing. Only the one that is the same object as
	/// smallCircle can register blocks, pinwheels or spikes.
	/// </summary>
	public List<CircleCollider2D> circles = new List<CircleCollider2D>();
	/// <summary>
	/// True from the frame a swing starts until the attack button is released. The release branch
	/// runs only while it is set.
	/// </summary>
	public bool axeIsDown;
	public string axeString;

	public override void Awake()
	{
		// The GameObject's name becomes the localised weapon name. Later log entries compare
		// weaponName against this name to decide whether to merge.
		gameObject.name = LanguageManager.GetString("Weapon_Axe_10");
		axeString = "<color=" + fontColor + ">" + gameObject.name + "</color>";
	}

	public void LateUpdate()
	{
		if (hero == null || Time.timeScale <= 0f)
		{
			return;
		}
		// The position is reapplied even while the hero is dead, because the alive check comes
		// after it.
		transform.localPosition = localPosition;
		if (!hero.isAlive)
		{
			return;
		}
		StringBuilder stringBuilder;
		CombatLog combatLog = hero.ui.combatLog;
		bool attackPressed = HeroInput.GetActionDown(MimAction.Attack, hero);
		bool shieldHeld = HeroInput.GetAction(MimAction.ShieldBlock, hero);
		// A swing starts only on the press frame, so holding the button gives one swing. The
		// shield must not be held, the hero must be able to act and the weapon wheel must be
		// closed.
		if (attackPressed && !shieldHeld && hero.CanDoStuff() && !hero.ui.weaponWheel.IsActive())
		{
			axeIsDown = true;
			Vector3 newRightArmAngles = hero.rightArm.transform.localEulerAngles;
			// This is the lowered pose. The release branch and ResetHeroArmPositions restore
			// 123.6473.
			newRightArmAngles.z = 46.2798f;
			hero.rightArm.transform.localEulerAngles = newRightArmAngles;
			AudioSource aSource = GetComponent<AudioSource>();
			aSource.pitch = UnityEngine.Random.Range(0.8f, 1f);
			hero.ui.vm.PlaySoundEffect(aSource);
			hero.stats.attacksPerformed++;
			bool createBigDamageNumber = false;
			GameObject objectHit = null;
			// Five sources are added together. For example, hero 3 + axe 4 + three gear bonuses of
			// 0 gives 7.
			int baseDamage = hero.baseDamage + base.baseDamage + hero.passives.gear_baseDamage + hero.passives.gear_axeDamage + hero.passives.gear_meleeDamage;
			int adjustedDamage = hero.GetAdjustedDamage(baseDamage);
			// A hit counts as critical only when adjusted damage is exactly double the base; base
			// 7 adjusted to 14 is critical.
			bool isCriticalHit = adjustedDamage == baseDamage * 2;
			// Shrine doubling comes after the critical check, so it cannot make a hit critical by
			// itself. Base 7, adjusted 7, doubled to 14 is not critical.
			if (ShrineEffectsManager.Global.doubleDamageEffectIsActive)
			{
				adjustedDamage *= 2;
			}
			// These keep the values from the last hit processed. The cage push after the loop
			// reuses xMomentum and hitMiddlePoint.
			float xMomentum = 0f;
			Vector3 hitMiddlePoint = Vector3.zero;
			string effectString = null;
			Texture effectTexture = null;
			foreach (CircleCollider2D circle in circles)
			{
				Collider2D[] hits = Physics2D.OverlapCircleAll(new Vector2(circle.transform.position.x, circle.transform.position.y), circle.radius, 1073742081);
				foreach (Collider2D hit in hits)
				{
					// This midpoint between the axe point and the hit object is where floating
					// text falls back to, where bosses take damage and where the cage is pushed.
					hitMiddlePoint = (point.transform.position + hit.gameObject.transform.position) * 0.5f;
					xMomentum = UnityEngine.Random.Range(100f, 120f);
					// A negative x scale means the hero faces left, so a push of 110 becomes -110.
					if (hero.transform.localScale.x < 0f)
					{
						xMomentum *= -1f;
					}
					// Reset for each hit, so only a spike deflection found in this hit can be
					// logged below.
					effectString = "";
					effectTexture = null;
					string localTag = hit.gameObject.tag;
					if (localTag == "Monster")
					{
						Monster monster = hit.gameObject.GetComponent<Monster>();
						// Each monster is damaged once per swing even when several circles overlap
						// it. The set is cleared only when the button is released.
						if (!creaturesAttacked.Contains(monster))
						{
							// Dead monsters get no floating number. A critical hit's number uses
							// 1.25 times the normal font size.
							if (monster.health > 0)
							{
								FloatingText.CreateFloatingText(monster.floatingTextSpawnPoint == null ? hitMiddlePoint : monster.floatingTextSpawnPoint.transform.position, FloatingText.FormatDamageForText(adjustedDamage), Color.white, (int)(isCriticalHit ? FloatingText.DamageDealtFontSize * 1.25f : FloatingText.DamageDealtFontSize), hero);
							}
							string monsterName = CombatLog.FormatStringWithColorTag(monster.LocalisedNameForCombatLog, monster.GetEntityType());
							CombatLogEvent lastEvent = hero.ui.combatLog.GetLastEvent();
							// When the newest log event is this axe on the same monster (matched
							// by GameObject name), the entry is rewritten with a running total. A
							// hit of 14 followed by 7 shows 21.
							if (lastEvent.weaponName == gameObject.name && lastEvent.victimName == monster.gameObject.name)
							{
								lastEvent.damageDealt += adjustedDamage;
								stringBuilder = new StringBuilder();
								stringBuilder.Append(LanguageManager.GetString("Combat_YourWeaponAssaultedMonsterForXDamage"));
								stringBuilder.Replace("%WEAPON_NAME%", axeString);
								stringBuilder.Replace("%MONSTER_NAME%", monsterName);
								stringBuilder.Replace("%NUMBER%", lastEvent.damageDealt.ToString());
								stringBuilder.ReplaceGermanYourForWeapon(this);
								combatLog.EditLastEntry(stringBuilder.ToString());
							}
							else
							{
								stringBuilder = new StringBuilder();
								stringBuilder.Append(LanguageManager.GetString("Combat_YourWeaponAssaultedMonsterForXDamage"));
								stringBuilder.Replace("%WEAPON_NAME%", axeString);
								stringBuilder.Replace("%MONSTER_NAME%", monsterName);
								stringBuilder.Replace("%NUMBER%", adjustedDamage.ToString());
								stringBuilder.ReplaceGermanYourForWeapon(this);
								combatLog.AddEntryWithTextures(stringBuilder.ToString(), combatLog.axeTexture, combatLog.axeTexture, combatLog.GetTextureFromEntityType(monster.GetEntityType(), CombatLog.TextureType_Left));
								// Filling in the new event's fields lets the next hit on this
								// monster merge into it.
								lastEvent = combatLog.GetLastEvent();
								lastEvent.weaponName = gameObject.name;
								lastEvent.victimName = monster.gameObject.name;
								lastEvent.damageDealt = adjustedDamage;
							}
							hero.passives.GiveHealthOnHit();
							hero.stats.damageDealt += adjustedDamage;
							// The cold and fire effects are checked by whether their objects are
							// active. Both are applied before the main damage call.
							if (coldEffect.activeSelf)
							{
								monster.ActivateIcicles();
							}
							if (fireEffect.activeSelf)
							{
								monster.ApplyFireDot(adjustedDamage, hero);
							}
							monster.DealDamage(adjustedDamage, DamageImpactType.Melee, gameObject, isCriticalHit, hero);
							Rigidbody2D rb = monster.gameObject.GetComponent<Rigidbody2D>();
							// The monster keeps 10% of its velocity and is then knocked back: x
							// from xMomentum, y between 100 and 120.
							rb.velocity = rb.velocity * 0.1f;
							rb.AddForce(new Vector2(xMomentum, UnityEngine.Random.Range(100f, 120f)));
							creaturesAttacked.Add(monster);
						}
					}
					else if (localTag == "Block")
					{
						// Blocks and pinwheels are only noted here. objectHit keeps the last one,
						// and it is handled after the loop.
						if (circle == smallCircle)
						{
							createBigDamageNumber = true;
							objectHit = hit.gameObject;
						}
					}
					else if (localTag == "Pinwheel")
					{
						if (circle == smallCircle)
						{
							createBigDamageNumber = true;
							objectHit = hit.gameObject;
						}
					}
					else if (localTag == "Spikes")
					{
						// A spike deflection is logged straight away through effectString, and the
						// solid-hit handler runs.
						if (circle == smallCircle)
						{
							string formattedString = CombatLog.FormatStringWithColorTag(LanguageManager.GetString("Trap_SpikeTrap"), EntityType.SpikeTrap);
							stringBuilder = new StringBuilder();
							stringBuilder.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffASpikeTrap"));
							stringBuilder.Replace("%WEAPON_NAME%", axeString);
							stringBuilder.Replace("%SPIKE_TRAP%", formattedString);
							stringBuilder.ReplaceGermanYourForWeapon(this);
							effectString = stringBuilder.ToString();
							MeleeWeaponHitSomethingSolid(hero);
						}
					}
					else if (localTag == "BossBody")
					{
						BossBody bossBody = hit.gameObject.GetComponent<BossBody>();
						// The key is the owning boss, so several body parts of one boss take a
						// single hit per swing.
						if (!creaturesAttacked.Contains(bossBody.boss))
						{
							creaturesAttacked.Add(bossBody.boss);
							string bossName = CombatLog.FormatStringWithColorTag(bossBody.boss.LocalisedNameForCombatLog, EntityType.Null);
							stringBuilder = new StringBuilder();
							stringBuilder.Append(LanguageManager.GetString("Combat_YourWeaponAssaultedMonsterForXDamage"));
							stringBuilder.Replace("%WEAPON_NAME%", axeString);
							stringBuilder.Replace("%MONSTER_NAME%", bossName);
							stringBuilder.Replace("%NUMBER%", adjustedDamage.ToString());
							stringBuilder.ReplaceGermanYourForWeapon(this);
							combatLog.AddEntryWithTextures(stringBuilder.ToString(), combatLog.axeTexture, combatLog.axeTexture);
							hero.passives.GiveHealthOnHit();
							hero.stats.damageDealt += adjustedDamage;
							bossBody.DealDamageAndStuff(adjustedDamage, hitMiddlePoint, true, isCriticalHit);
						}
					}
					// An entry that matches the last log line is skipped, so repeated spike
					// contacts in one swing are not logged again.
					if (effectString.Length > 0 && hero.ui.combatLog.GetLastEntry() != effectString)
					{
						combatLog.AddEntryWithTextures(effectString, combatLog.axeTexture, combatLog.axeTexture, effectTexture);
					}
				}
			}
			// Continues only if the small circle met a block or pinwheel and no creature was hit
			// this swing. Otherwise the swing ends here.
			if (!(createBigDamageNumber && creaturesAttacked.Count == 0))
			{
				return;
			}
			MeleeWeaponHitSomethingSolid(hero);
			// The cage is pushed with triple sideways momentum and 200–220 upward at the midpoint.
			// A wall block logs a wall deflection. Any other name only gets the solid-hit handler.
			if (objectHit.name == "TheCage")
			{
				objectHit.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(xMomentum * 3f, UnityEngine.Random.Range(200f, 220f)), hitMiddlePoint);
				stringBuilder = new StringBuilder();
				stringBuilder.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffTheCage"));
				stringBuilder.Replace("%WEAPON_NAME%", axeString);
				stringBuilder.ReplaceGermanYourForWeapon(this);
				effectString = stringBuilder.ToString();
				hero.ui.combatLog.AddEntryWithTextures(effectString, hero.ui.combatLog.axeTexture);
			}
			else if (objectHit.name == "WallBlock(Clone)")
			{
				stringBuilder = new StringBuilder();
				stringBuilder.Append(LanguageManager.GetString("Combat_YourWeaponDeflectedOffAWall"));
				stringBuilder.Replace("%WEAPON_NAME%", axeString);
				stringBuilder.ReplaceGermanYourForWeapon(this);
				effectString = stringBuilder.ToString();
				effectTexture = combatLog.wallTexture;
				hero.ui.combatLog.AddEntryWithTextures(effectString, hero.ui.combatLog.axeTexture, hero.ui.combatLog.axeTexture, effectTexture);
			}
		}
		else if (axeIsDown && !HeroInput.GetAction(MimAction.Attack, hero))
		{
			axeIsDown = false;
			creaturesAttacked.Clear();
			hasHitSomethingSolid = false;
			Vector3 newRightArmAngles = hero.rightArm.transform.localEulerAngles;
			newRightArmAngles.z = 123.6473f;
			hero.rightArm.transform.localEulerAngles = newRightArmAngles;
		}
	}

	/// <summary>
	/// Puts back the resting pose: right arm raised, left arm angle, axe turned -90, left arm y
	/// scale 1 and a fixed weapon scale.
	/// </summary>
	public override void ResetHeroArmPositions()
	{
		Vector3 newRightArmAngles = hero.rightArm.transform.localEulerAngles;
		newRightArmAngles.z = 123.6473f;
		hero.rightArm.transform.localEulerAngles = newRightArmAngles;
		Vector3 newLeftArmAngles = hero.leftArm.transform.localEulerAngles;
		newLeftArmAngles.z = 8.91033f;
		hero.leftArm.transform.localEulerAngles = newLeftArmAngles;
		Vector3 newWeaponAngles = transform.localEulerAngles;
		newWeaponAngles.z = -90f;
		transform.localEulerAngles = newWeaponAngles;
		Vector3 newLeftArmScale = hero.leftArm.transform.localScale;
		newLeftArmScale.y = 1f;
		hero.leftArm.transform.localScale = newLeftArmScale;
		transform.localScale = new Vector3(0.2073303f, 0.2073303f, 1f);
	}

	public override void Init(Hero newHero)
	{
		// The hero must be assigned first, because ResetHeroArmPositions reads its arms.
		hero = newHero;
		ResetHeroArmPositions();
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
	}
}
