// Stand-in for the Unity engine: draws a sprite; here only its colour is kept.
namespace UnityEngine;

public class SpriteRenderer : Component
{
	public Color color;
}
