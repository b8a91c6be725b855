// Stand-in for the Unity engine: an image on screen.
namespace UnityEngine;

public class GUITexture : Component
{
	public Rect pixelInset;
}
