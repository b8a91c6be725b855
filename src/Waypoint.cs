/*
 * At Start the pattern gets a random rotation and a 50% chance of a horizontal mirror, and the
 * manager and level creator are found through the hero. When a Hero-tagged collider enters or
 * stays in the trigger, this waypoint becomes the manager's waypointB, together with the current
 * room.
 */
using System;
using UnityEngine;

[Serializable]
public class Waypoint : InteractiveObject
{
	public static float swirlDuration = 1.3f;
	public GameObject pattern;
	public WaypointManager waypointManager;
	public LevelCreator levelCreator;
	public Vector2 heroSpawnVector;
	public AudioSource arrivalSound;
	public AudioSource departureSound;

	public void Start()
	{
		Hero hero = Hero.GetHero();
		Vector3 newPatternAngles = pattern.transform.localEulerAngles;
		newPatternAngles.z = UnityEngine.Random.Range(0f, 360f);
		pattern.transform.localEulerAngles = newPatternAngles;
		Vector3 newPatternScale = pattern.transform.localScale;
		newPatternScale.x = ((UnityEngine.Random.Range(0, 2) != 0) ? (-1) : 1);
		pattern.transform.localScale = newPatternScale;
		waypointManager = hero.ui.GetComponent<WaypointManager>();
		levelCreator = hero.levelCreator;
	}

	private void OnTriggerStay2D(Collider2D coll)
	{
		ProcessTrigger(coll);
	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		ProcessTrigger(coll);
	}

	private void ProcessTrigger(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("Hero"))
		{
			// The stay trigger fires every frame, so this check stops a waypoint that is already A
			// or B from being reassigned.
			if (waypointManager.waypointA != this && waypointManager.waypointB != this)
			{
				waypointManager.waypointB = this;
				waypointManager.roomB = levelCreator.currentLevelContainer.GetComponent<LevelCreatorRoom>();
			}
		}
	}
}
