using UnityEngine;

/// <summary>
/// Marks the object of a room of the level.
/// </summary>
public class LevelCreatorRoom : MonoBehaviour
{
}
