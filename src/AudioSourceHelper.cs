using UnityEngine;

/// <summary>
/// Keeps a level sound's volume from when the level was made, for the effects level to scale.
/// </summary>
public class AudioSourceHelper : MonoBehaviour
{
	public AudioSourceType type;
	public AudioSource source;
	public float origVolume;

	private void Awake()
	{
		source = GetComponent<AudioSource>();
		origVolume = source.volume;
	}
}
