// Stand-in for the Unity engine: the game's clock, which EngineLoop advances.
namespace UnityEngine;

public static class Time
{
	public static float time;
	public static float deltaTime;
	public static float timeScale = 1f;
}
