// Stand-in for the Unity engine: finds the colliders of the scene's active objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Physics2D
{
	public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
	{
		List<Collider2D> hits = new List<Collider2D>();
		foreach (GameObject obj in EngineLoop.objects)
		{
			if (obj.activeInHierarchy && (layerMask & (1 << obj.layer)) != 0)
			{
				hits.AddRange(obj.components.OfType<Collider2D>().Where(collider => collider.Overlaps(point, radius)));
			}
		}
		return hits.ToArray();
	}
}
