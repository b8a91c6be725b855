using UnityEngine;

/// <summary>
/// Reads each player's own buttons: "P1Attack" is player 1's Attack.
/// </summary>
public class HeroInput
{
	public static bool GetActionDown(MimAction action, Hero hero)
	{
		return Input.GetButtonDown("P" + hero.player.number + action);
	}

	public static bool GetAction(MimAction action, Hero hero)
	{
		return Input.GetButton("P" + hero.player.number + action);
	}
}
