// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: a rotation, held here as its Euler angles.
namespace UnityEngine;

public struct Quaternion
{
	public Vector3 eulerAngles;

	public static Quaternion identity
	{
		get { return new Quaternion(); }
	}
}
