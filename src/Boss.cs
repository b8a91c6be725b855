using UnityEngine;

/// <summary>
/// A large creature made of several BossBody parts.
/// </summary>
public class Boss : MonoBehaviour
{
	public string nameKey;
	public int health = 100;

	public string LocalisedNameForCombatLog
	{
		get
		{
			return LanguageManager.GetString(nameKey);
		}
	}
}
