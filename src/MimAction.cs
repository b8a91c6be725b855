/// <summary>
/// Player actions; each name follows the player prefix in button names, as in P1Attack.
/// </summary>
public enum MimAction
{
	Attack,
	ShieldBlock
}
