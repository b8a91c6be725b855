// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: a text on screen.
namespace UnityEngine;

public class GUIText : Component
{
	public string text;
}
