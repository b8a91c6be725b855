/*
 * Publishes the last-awakened instance as Global and holds the list of axe double-damage effects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WeaponEffectsPool : MonoBehaviour
{
	public static WeaponEffectsPool Global;
	[Header("Double Damage")]
	public List<WeaponEffect> axeDoubleDamageEffects = new List<WeaponEffect>();

	private void Awake()
	{
		Global = this;
	}
}
