// Stand-in for the Unity engine: place, turn and scale, and the hierarchy of objects.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
	public Vector3 localPosition;
	public Vector3 localEulerAngles;
	public Vector3 localScale = Vector3.one;
	public List<Transform> children = new List<Transform>();
	private Transform parentTransform;

	/// <summary>
	/// The parent's position plus this one's local position.
	/// </summary>
	public Vector3 position
	{
		get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
	}

	public Quaternion localRotation
	{
		get { return new Quaternion { eulerAngles = localEulerAngles }; }
		set { localEulerAngles = value.eulerAngles; }
	}

	public Transform parent
	{
		get { return parentTransform; }
		set
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (value != null)
			{
				value.children.Add(this);
			}
		}
	}
}
