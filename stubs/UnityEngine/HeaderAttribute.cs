// Stand-in for the Unity engine: a heading over fields in the inspector.
using System;

namespace UnityEngine;

public class HeaderAttribute : Attribute
{
	public string header;

	public HeaderAttribute(string header)
	{
		this.header = header;
	}
}
