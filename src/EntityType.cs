/// <summary>
/// Kinds of entity; the combat log colours Null white, SpikeTrap grey and the others red.
/// </summary>
public enum EntityType
{
	Null,
	SpikeTrap,
	Bloat,
	Zaerie
}
