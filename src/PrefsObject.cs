using UnityEngine;
using System.Globalization;

/// <summary>
/// Typed preferences kept in PlayerPrefs, so they survive a restart. Doubles are kept as text,
/// because PlayerPrefs has no double and a float loses whole seconds of a Unix time.
/// </summary>
public class PrefsObject
{
	private static PrefsObject instance;

	public static PrefsObject GetInstance()
	{
		if (null == instance)
		{
			instance = new PrefsObject();
		}
		return instance;
	}

	public T GetPref<T>(string key, T defaultValue)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			return defaultValue;
		}
		if (typeof(T) == typeof(int))
		{
			return (T)(object)PlayerPrefs.GetInt(key);
		}
		return (T)(object)double.Parse(PlayerPrefs.GetString(key), CultureInfo.InvariantCulture);
	}

	public void SetPref(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}

	public void SetPref(string key, double value)
	{
		PlayerPrefs.SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
	}
}
