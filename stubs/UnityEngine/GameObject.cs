// Stand-in for the Unity engine: an object of the scene and its components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
	public string tag = "Untagged";
	public int layer;
	public bool activeSelf = true;
	public Transform transform;
	internal List<Component> components = new List<Component>();

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		EngineLoop.objects.Add(this);
	}

	public GameObject gameObject
	{
		get { return this; }
	}

	public bool activeInHierarchy
	{
		get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	public void SetActive(bool value)
	{
		activeSelf = value;
	}

	public bool CompareTag(string value)
	{
		return tag == value;
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() where T : Component
	{
		return (T)GetComponent(typeof(T));
	}

	public Component GetComponent(Type type)
	{
		return components.Find(type.IsInstanceOfType);
	}

	/// <summary>
	/// The components of this object and of its active children, as the engine skips inactive ones.
	/// </summary>
	public T[] GetComponentsInChildren<T>() where T : Component
	{
		List<T> found = new List<T>();
		if (activeInHierarchy)
		{
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children)
			{
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
		}
		return found.ToArray();
	}

	/// <summary>
	/// Calls the named method, private or public, on every script of this object.
	/// </summary>
	public void SendMessage(string methodName, object value)
	{
		foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
		{
			behaviour.Call(methodName, value);
		}
	}
}
