// Stand-in for the Unity engine: random numbers.
namespace UnityEngine;

public static class Random
{
	private static System.Random random = new System.Random();

	/// <summary>
	/// From 0 up to, not including, 1.
	/// </summary>
	public static float value
	{
		get { return (float)random.NextDouble(); }
	}

	public static float Range(float min, float max)
	{
		return min + (max - min) * value;
	}

	/// <summary>
	/// From min up to, not including, max.
	/// </summary>
	public static int Range(int min, int max)
	{
		return random.Next(min, max);
	}
}
