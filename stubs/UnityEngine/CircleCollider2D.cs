// Stand-in for the Unity engine: a circle around its object's position.
namespace UnityEngine;

public class CircleCollider2D : Collider2D
{
	public float radius = 0.5f;

	internal override bool Overlaps(Vector2 centre, float otherRadius)
	{
		float dx = transform.position.x - centre.x;
		float dy = transform.position.y - centre.y;
		return dx * dx + dy * dy <= (radius + otherRadius) * (radius + otherRadius);
	}
}
