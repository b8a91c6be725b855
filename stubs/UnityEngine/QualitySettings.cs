// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: the display's quality settings.
namespace UnityEngine;

public static class QualitySettings
{
	public static int vSyncCount;
}
