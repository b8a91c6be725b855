using System.Text;

public static class StringBuilderExtensions
{
	/// <summary>
	/// In German the possessive before a weapon's name agrees with the weapon's gender: the
	/// tables say "Dein", and the axe (die Axt) takes "Deine".
	/// </summary>
	public static StringBuilder ReplaceGermanYourForWeapon(this StringBuilder stringBuilder, Weapon weapon)
	{
		if (LanguageManager.CurrentLanguage == "German" && weapon is Axe)
		{
			stringBuilder.Replace("Dein ", "Deine ");
		}
		return stringBuilder;
	}
}
