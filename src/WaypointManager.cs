/*
 * Holds two waypoint slots, each with its room; the scene's report shows waypoint B and its room.
 */
using UnityEngine;

public class WaypointManager : MonoBehaviour
{
	public Waypoint waypointA;

	public LevelCreatorRoom roomA;

	public Waypoint waypointB;

	public LevelCreatorRoom roomB;
}
