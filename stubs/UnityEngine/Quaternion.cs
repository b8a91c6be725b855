// Stand-in for the Unity engine: a rotation, held here as its Euler angles.
namespace UnityEngine;

public struct Quaternion
{
	public Vector3 eulerAngles;

	public static Quaternion identity
	{
		get { return new Quaternion(); }
	}
}
