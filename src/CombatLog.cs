using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lines of text with icons that tell the player what happened.
/// </summary>
public class CombatLog : MonoBehaviour
{
	public const int TextureType_Left = 0;
	public Texture axeTexture;
	public Texture wallTexture;
	public Texture vsyncTerminalTexture;
	/// <summary>
	/// Icons of each kind of entity, indexed by side.
	/// </summary>
	public Dictionary<EntityType, Texture[]> entityTextures = new Dictionary<EntityType, Texture[]>();
	public List<CombatLogEvent> events = new List<CombatLogEvent>();

	/// <summary>
	/// Colours a name by its kind: monsters red, traps grey, anything else white.
	/// </summary>
	public static string FormatStringWithColorTag(string text, EntityType entityType)
	{
		string color = entityType == EntityType.Null ? "#ffffff" : (entityType == EntityType.SpikeTrap ? "#9e9e9e" : "#e05a47");
		return "<color=" + color + ">" + text + "</color>";
	}

	public void AddEntryWithTextures(string text, params Texture[] textures)
	{
		CombatLogEvent newEvent = new CombatLogEvent();
		newEvent.text = text;
		newEvent.textures = textures;
		events.Add(newEvent);
	}

	public void EditLastEntry(string text)
	{
		GetLastEvent().text = text;
	}

	public string GetLastEntry()
	{
		return GetLastEvent().text;
	}

	/// <summary>
	/// The last line, or an empty one when the log is empty.
	/// </summary>
	public CombatLogEvent GetLastEvent()
	{
		return events.Count > 0 ? events[events.Count - 1] : new CombatLogEvent();
	}

	public Texture GetTextureFromEntityType(EntityType entityType, int side)
	{
		return entityTextures[entityType][side];
	}
}
