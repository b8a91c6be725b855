// Stand-in for the Unity engine: a part of a GameObject.
namespace UnityEngine;

public class Component : Object
{
	public GameObject gameObject;

	public Transform transform
	{
		get { return gameObject.transform; }
	}

	public T GetComponent<T>() where T : Component
	{
		return gameObject.GetComponent<T>();
	}
}
