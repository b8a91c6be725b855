using UnityEngine;

/// <summary>
/// Keeps an effect in its parent's hierarchy at unit scale and upright, whatever the weapon's.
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
		// Detaching first makes the unit scale and identity rotation apply without parent scaling,
		// then it is reparented.
		transform.parent = null;
		transform.localScale = Vector3.one;
		transform.localRotation = Quaternion.identity;
		transform.parent = origParent;
	}
}
