using System;
using System.Collections.Generic;

[Serializable]
public class GameInfo
{
	public List<Hero> heroes = new List<Hero>();
	/// <summary>
	/// Player 1's name first.
	/// </summary>
	public List<string> playerNames = new List<string>();
}
