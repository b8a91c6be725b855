using UnityEngine;

/// <summary>
/// Base of the things in a level that the hero can use or touch.
/// </summary>
public class InteractiveObject : MonoBehaviour
{
}
