using System;

[Serializable]
public class Player
{
	/// <summary>
	/// Counts from 1.
	/// </summary>
	public int number = 1;
}
