// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: an image on screen.
namespace UnityEngine;

public class GUITexture : Component
{
	public Rect pixelInset;
}
