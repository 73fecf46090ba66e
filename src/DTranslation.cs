public static class DTranslation
{
	public enum eLanguage { en, fr, de, es, ja }
}
