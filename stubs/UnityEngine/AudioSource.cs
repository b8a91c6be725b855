// Stand-in for the Unity engine: plays a clip; nothing is heard, but it plays for the clip's length.
using System.Globalization;

namespace UnityEngine;

public class AudioSource : Component
{
	public AudioClip clip;
	public float volume = 1f;
	public float pitch = 1f;
	public bool ignoreListenerVolume;
	private float playEndTime;

	public bool isPlaying
	{
		get { return Time.time < playEndTime; }
	}

	public void Play()
	{
		playEndTime = Time.time + clip.length;
		EngineLoop.soundsStarted.Add(clip.name + " at volume " + volume.ToString("0.##", CultureInfo.InvariantCulture));
	}
}
