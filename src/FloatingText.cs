/*
 * Spawns a root object that carries a text, colour, font size and hero, then moves it upward each
 * frame until its lifetime runs out and makes it inactive.
 */
using UnityEngine;

/// <summary>
/// A text that rises from where something happened and goes away after a short time.
/// </summary>
public class FloatingText : MonoBehaviour
{
	public static int DamageDealtFontSize = 40;
	public static int HealthReceivedFontSize = 32;
	public string text;
	public Color color;
	public int fontSize;
	public Hero hero;
	public float riseSpeed = 1f;
	public float lifetime = 1f;
	public float endTime;

	public static FloatingText CreateFloatingText(Vector3 position, string text, Color color, int fontSize, Hero hero)
	{
		GameObject floatingTextObject = new GameObject("FloatingText");
		floatingTextObject.transform.localPosition = position;
		FloatingText floatingText = floatingTextObject.AddComponent<FloatingText>();
		floatingText.text = text;
		floatingText.color = color;
		floatingText.fontSize = fontSize;
		floatingText.hero = hero;
		// The text ends lifetime seconds after it is created: a lifetime of 1 lasts about 50
		// frames of 0.02 s, and at time scale 0 it never ends.
		floatingText.endTime = Time.time + floatingText.lifetime;
		return floatingText;
	}

	public static string FormatDamageForText(int damage)
	{
		return damage.ToString();
	}

	public void Update()
	{
		// At riseSpeed 1 it climbs 0.02 per frame, so about 1 unit over its life.
		transform.localPosition = transform.localPosition + new Vector3(0f, riseSpeed * Time.deltaTime, 0f);
		if (Time.time >= endTime)
		{
			gameObject.SetActive(false);
		}
	}
}
