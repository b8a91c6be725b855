// Stand-in for the Unity engine: a 2D shape that Physics2D finds.
namespace UnityEngine;

public abstract class Collider2D : Component
{
	internal abstract bool Overlaps(Vector2 centre, float radius);
}
