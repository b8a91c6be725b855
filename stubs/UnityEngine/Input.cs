// Stand-in for the Unity engine: the state of named buttons, which the host sets.
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
	private static HashSet<string> held = new HashSet<string>();
	private static HashSet<string> pressedThisFrame = new HashSet<string>();

	public static bool GetButton(string buttonName)
	{
		return held.Contains(buttonName);
	}

	public static bool GetButtonDown(string buttonName)
	{
		return pressedThisFrame.Contains(buttonName);
	}

	/// <summary>
	/// For the host: a button going down reads as pressed until the end of the next frame.
	/// </summary>
	public static void SetButton(string buttonName, bool down)
	{
		if (!down)
		{
			held.Remove(buttonName);
		}
		else if (held.Add(buttonName))
		{
			pressedThisFrame.Add(buttonName);
		}
	}

	internal static void EndFrame()
	{
		pressedThisFrame.Clear();
	}

	internal static void Reset()
	{
		held.Clear();
		pressedThisFrame.Clear();
	}
}
