using System;
using UnityEngine;

/// <summary>
/// A line of the combat log, with what the axe needs to add repeated hits into it.
/// </summary>
[Serializable]
public class CombatLogEvent
{
	public string text = "";
	public Texture[] textures;
	public string weaponName;
	public string victimName;
	public int damageDealt;
}
