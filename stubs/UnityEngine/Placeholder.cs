// Stand-in for the Unity engine: only so that the namespace UnityEngine.UI,
// which the scripts use, exists; nothing of it is called.
namespace UnityEngine.UI;

internal class Placeholder
{
}
