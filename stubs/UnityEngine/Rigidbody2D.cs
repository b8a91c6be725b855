// Stand-in for the Unity engine: a body whose velocity forces change; nothing moves it.
namespace UnityEngine;

public class Rigidbody2D : Component
{
	public Vector2 velocity;

	/// <summary>
	/// A force acts on a unit mass for one physics step of 0.02 seconds.
	/// </summary>
	public void AddForce(Vector2 force)
	{
		velocity += force * 0.02f;
	}

	public void AddForceAtPosition(Vector2 force, Vector3 position)
	{
		AddForce(force);
	}
}
