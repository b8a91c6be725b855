// Stand-in for the Unity engine: a box centred on its object's position.
using System;

namespace UnityEngine;

public class BoxCollider2D : Collider2D
{
	public Vector2 size = new Vector2(1f, 1f);

	internal override bool Overlaps(Vector2 centre, float radius)
	{
		float dx = centre.x - Math.Clamp(centre.x, transform.position.x - size.x / 2f, transform.position.x + size.x / 2f);
		float dy = centre.y - Math.Clamp(centre.y, transform.position.y - size.y / 2f, transform.position.y + size.y / 2f);
		return dx * dx + dy * dy <= radius * radius;
	}
}
