// Stand-in for the Unity engine: an image; the art is not shipped, so it is a blank placeholder with a name.
namespace UnityEngine;

public class Texture : Object
{
}
