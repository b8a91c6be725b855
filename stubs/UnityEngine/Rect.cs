// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: a rectangle on screen.
namespace UnityEngine;

public struct Rect
{
	public float x;
	public float y;
	public float width;
	public float height;
}
