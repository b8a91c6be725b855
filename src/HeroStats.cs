/*
 * Counts a hero's attacks and damage dealt; the scene's report prints both for each player.
 */
using System;

[Serializable]
public class HeroStats
{
	public int attacksPerformed;
	public int damageDealt;
}
