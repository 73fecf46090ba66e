/*
 * Wrapper over PlayerPrefs: each getter returns the stored value, or the given default when the
 * key is absent, and each setter writes one key.
 */
using UnityEngine;

public static class MGLocalStorage
{
	public static int getInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void setInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static float getFloat(string key, float defaultValue)
	{
		return PlayerPrefs.GetFloat(key, defaultValue);
	}

	public static void setFloat(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
	}

	public static string getString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static void setString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}
}
