/*
 * A serializable component that only holds a list of box colliders.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WallBlock : MonoBehaviour
{
	public List<BoxCollider2D> boxColliders;
}
