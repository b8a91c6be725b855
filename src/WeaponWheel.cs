using UnityEngine;

/// <summary>
/// The wheel for choosing a weapon, open while its object is active.
/// </summary>
public class WeaponWheel : MonoBehaviour
{
	public bool IsActive()
	{
		return gameObject.activeSelf;
	}
}
