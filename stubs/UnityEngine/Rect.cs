// Stand-in for the Unity engine: a rectangle on screen.
namespace UnityEngine;

public struct Rect
{
	public float x;
	public float y;
	public float width;
	public float height;
}
