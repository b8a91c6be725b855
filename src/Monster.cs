using System;
using UnityEngine;

/// <summary>
/// A creature the hero fights; at 0 health it dies and its object goes inactive.
/// </summary>
public class Monster : MonoBehaviour
{
	public EntityType entityType;
	public int health = 30;
	public GameObject floatingTextSpawnPoint;
	public GameObject icicles;
	/// <summary>
	/// A burn deals a fifth of the hit's damage, at least 1, once a second for three seconds.
	/// </summary>
	public int fireDotDamage;
	public int fireDotTicksLeft;
	public float nextFireDotTime;
	public Hero fireDotHero;

	public string LocalisedNameForCombatLog
	{
		get
		{
			return LanguageManager.GetString("Monster_" + entityType);
		}
	}

	public EntityType GetEntityType()
	{
		return entityType;
	}

	public void DealDamage(int damage, DamageImpactType impactType, GameObject source, bool isCritical, Hero hero)
	{
		health = Math.Max(health - damage, 0);
		if (health == 0)
		{
			gameObject.SetActive(false);
		}
	}

	public void ActivateIcicles()
	{
		icicles.SetActive(true);
	}

	public void ApplyFireDot(int damage, Hero hero)
	{
		fireDotDamage = Math.Max(damage / 5, 1);
		fireDotTicksLeft = 3;
		nextFireDotTime = Time.time + 1f;
		fireDotHero = hero;
	}

	public void Update()
	{
		if (fireDotTicksLeft > 0 && Time.time >= nextFireDotTime)
		{
			fireDotTicksLeft--;
			nextFireDotTime += 1f;
			FloatingText.CreateFloatingText(transform.position, FloatingText.FormatDamageForText(fireDotDamage), Color.white, FloatingText.DamageDealtFontSize, fireDotHero);
			DealDamage(fireDotDamage, DamageImpactType.Fire, null, false, fireDotHero);
		}
	}
}
