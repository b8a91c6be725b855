/// <summary>
/// How damage was dealt: by a melee hit, or by fire, as a burn's ticks are.
/// </summary>
public enum DamageImpactType
{
	Melee,
	Fire
}
