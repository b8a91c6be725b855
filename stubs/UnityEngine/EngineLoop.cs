// Stand-in for the Unity engine: the engine's frame loop, for the host that
// builds a scene in code and runs it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class EngineLoop
{
	/// <summary>
	/// Seconds a frame lasts at time scale 1.
	/// </summary>
	public static float step = 0.02f;
	public static List<GameObject> objects = new List<GameObject>();
	/// <summary>
	/// Sounds that started since the host last cleared this list: clip and volume.
	/// </summary>
	public static List<string> soundsStarted = new List<string>();

	/// <summary>
	/// Forgets the scene, the buttons and the clock, for a new scene.
	/// </summary>
	public static void Reset()
	{
		objects.Clear();
		soundsStarted.Clear();
		Input.Reset();
		Time.time = 0f;
		Time.timeScale = 1f;
	}

	/// <summary>
	/// On active objects: Awake once, Start once before the first Update, then Update and LateUpdate.
	/// </summary>
	public static void Frame()
	{
		Time.deltaTime = step * Time.timeScale;
		Time.time += Time.deltaTime;
		List<MonoBehaviour> behaviours = objects.SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();
		foreach (string phase in new string[] { "Awake", "Start", "Update", "LateUpdate" })
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.gameObject.activeInHierarchy || (phase == "Awake" && behaviour.awoken) || (phase == "Start" && behaviour.started))
				{
					continue;
				}
				behaviour.awoken = true;
				behaviour.started |= phase == "Start";
				behaviour.Call(phase);
			}
		}
		Input.EndFrame();
	}
}
