using System;
using UnityEngine;

/// <summary>
/// A part of a boss that weapons can hit.
/// </summary>
public class BossBody : MonoBehaviour
{
	public Boss boss;

	/// <summary>
	/// Damages the boss, which goes inactive at 0 health, and shows the damage at the hit point
	/// when asked, larger on a critical hit.
	/// </summary>
	public void DealDamageAndStuff(int damage, Vector3 point, bool showDamageNumber, bool isCritical)
	{
		boss.health = Math.Max(boss.health - damage, 0);
		if (boss.health == 0)
		{
			boss.gameObject.SetActive(false);
		}
		if (showDamageNumber)
		{
			FloatingText.CreateFloatingText(point, FloatingText.FormatDamageForText(damage), Color.white, (int)(isCritical ? FloatingText.DamageDealtFontSize * 1.25f : FloatingText.DamageDealtFontSize), Hero.GetHero());
		}
	}
}
