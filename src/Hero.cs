using UnityEngine;

/// <summary>
/// A player's hero: its health, damage and gear, and the objects its weapons and UI work through.
/// </summary>
public class Hero : MonoBehaviour
{
	private static Hero firstHero;
	public MyUI ui;
	public LevelCreator levelCreator;
	public Player player = new Player();
	public GameObject rightArm;
	public GameObject leftArm;
	public AudioSource keyPickupSound;
	public int health = 100;
	public int maxHealth = 100;
	public int baseDamage;
	public float criticalChance = 0.1f;
	public HeroStats stats = new HeroStats();
	public HeroPassives passives = new HeroPassives();

	public bool isAlive
	{
		get
		{
			return health > 0;
		}
	}

	private void Awake()
	{
		passives.hero = this;
		// Player 1's hero is the first hero.
		if (player.number == 1)
		{
			firstHero = this;
		}
	}

	public static Hero GetHero()
	{
		return firstHero;
	}

	/// <summary>
	/// Alive and at or below a quarter of its maximum health.
	/// </summary>
	public bool HealthIsLow()
	{
		return isAlive && health <= maxHealth / 4;
	}

	public bool CanDoStuff()
	{
		return isAlive;
	}

	/// <summary>
	/// A critical hit, rolled against criticalChance, doubles the damage.
	/// </summary>
	public int GetAdjustedDamage(int damage)
	{
		if (UnityEngine.Random.value < criticalChance)
		{
			return damage * 2;
		}
		return damage;
	}
}
