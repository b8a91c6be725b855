using System;

/// <summary>
/// What the hero's gear adds.
/// </summary>
[Serializable]
public class HeroPassives
{
	public Hero hero;
	public int gear_baseDamage;
	public int gear_axeDamage;
	public int gear_meleeDamage;
	public int gear_healthOnHit;

	/// <summary>
	/// Heals the hero by its gear's health on hit, up to its maximum health.
	/// </summary>
	public void GiveHealthOnHit()
	{
		hero.health = Math.Min(hero.health + gear_healthOnHit, hero.maxHealth);
	}
}
