/// <summary>
/// Kinds of audio source; Default is the only one defined.
/// </summary>
public enum AudioSourceType
{
	Default
}
