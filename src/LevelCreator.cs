using UnityEngine;

/// <summary>
/// Makes the level; the rooms and their sounds are its children.
/// </summary>
public class LevelCreator : MonoBehaviour
{
	private static LevelCreator levelCreator;
	/// <summary>
	/// The object of the room the hero is in.
	/// </summary>
	public GameObject currentLevelContainer;

	private void Awake()
	{
		levelCreator = this;
	}

	public static LevelCreator GetLevelCreator()
	{
		return levelCreator;
	}
}
