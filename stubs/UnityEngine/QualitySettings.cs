// Stand-in for the Unity engine: the display's quality settings.
namespace UnityEngine;

public static class QualitySettings
{
	public static int vSyncCount;
}
