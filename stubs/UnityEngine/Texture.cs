// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: an image; the art is not shipped, so it is a blank placeholder with a name.
namespace UnityEngine;

public class Texture : Object
{
}
