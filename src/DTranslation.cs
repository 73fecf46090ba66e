/// <summary>
/// Holds only the language enum; chosenLanguage stores its int value.
/// </summary>
public static class DTranslation
{
	public enum eLanguage { en, ja }
}
