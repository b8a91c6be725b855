using UnityEngine;

/// <summary>
/// The game's UI; it shows the death screen a short while after the last hero has fallen, so that
/// the fallen warning is seen first.
/// </summary>
public class MyUI : MonoBehaviour
{
	public CombatLog combatLog;
	public WeaponWheel weaponWheel;
	public VolumeManager vm;
	public Hero hero;
	public GameInfo gameInfo;
	public GameObject youHaveDied;
	public float youHaveDiedDelay = 1f;
	public float allHeroesFallenTime = -1f;

	public void Update()
	{
		foreach (Hero otherHero in gameInfo.heroes)
		{
			if (otherHero.isAlive)
			{
				allHeroesFallenTime = -1f;
				return;
			}
		}
		if (allHeroesFallenTime < 0f)
		{
			allHeroesFallenTime = Time.time;
		}
		else if (Time.time >= allHeroesFallenTime + youHaveDiedDelay)
		{
			youHaveDied.SetActive(true);
		}
	}
}
