// Stand-in for the Unity engine: a text on screen.
namespace UnityEngine;

public class GUIText : Component
{
	public string text;
}
