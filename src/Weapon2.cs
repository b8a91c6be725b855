using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the hero's weapons: their damage, their effects and what the current swing has hit.
/// </summary>
public abstract class Weapon2 : Weapon
{
	/// <summary>
	/// Rest position the weapon snaps back to every frame.
	/// </summary>
	public Vector3 localPosition;
	public int baseDamage;
	/// <summary>
	/// Monsters and bosses hit by the current swing.
	/// </summary>
	public List<MonoBehaviour> creaturesAttacked = new List<MonoBehaviour>();
	/// <summary>
	/// Effect objects, active while the weapon carries that effect.
	/// </summary>
	public GameObject coldEffect;
	public GameObject fireEffect;
	public bool hasHitSomethingSolid;
	public AudioSource hitSomethingSolidSound;

	public virtual void Awake()
	{
	}

	public abstract void ResetHeroArmPositions();

	public abstract void Init(Hero newHero);

	/// <summary>
	/// Plays the hit-solid sound once per swing.
	/// </summary>
	public void MeleeWeaponHitSomethingSolid(Hero hero)
	{
		if (!hasHitSomethingSolid)
		{
			hasHitSomethingSolid = true;
			hero.ui.vm.PlaySoundEffect(hitSomethingSolidSound);
		}
	}
}
