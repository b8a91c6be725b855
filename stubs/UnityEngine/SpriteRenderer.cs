// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: draws a sprite; here only its colour is kept.
namespace UnityEngine;

public class SpriteRenderer : Component
{
	public Color color;
}
