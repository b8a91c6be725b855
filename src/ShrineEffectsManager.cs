using UnityEngine;

/// <summary>
/// Singleton for the effects that shrines give.
/// </summary>
public class ShrineEffectsManager : MonoBehaviour
{
	public static ShrineEffectsManager Global;
	public bool doubleDamageEffectIsActive;

	private void Awake()
	{
		Global = this;
	}
}
