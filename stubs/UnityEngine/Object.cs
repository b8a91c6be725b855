// Stand-in for the Unity engine: the base of what a scene holds.
namespace UnityEngine;

public class Object
{
	public string name;

	public static implicit operator bool(Object obj)
	{
		return !ReferenceEquals(obj, null);
	}
}
