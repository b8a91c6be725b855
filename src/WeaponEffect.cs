using UnityEngine;

/// <summary>
/// Keeps an effect in its parent's hierarchy while hiding it each frame.
/// </summary>
public class WeaponEffect : MonoBehaviour
{
	public Transform origParent;

	private void Awake()
	{
		origParent = transform.parent;
	}

	private void LateUpdate()
	{
		// Detaching first makes the zero scale and identity rotation apply without parent scaling,
		// then it is reparented.
		transform.parent = null;
		transform.localScale = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		transform.parent = origParent;
	}
}
