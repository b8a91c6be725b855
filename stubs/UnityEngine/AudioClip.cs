// Stand-in for the Unity engine: a sound's data, of which only its name and length are kept.
namespace UnityEngine;

public class AudioClip : Object
{
	public float length;
}
