using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// Booleans kept in the player prefs (as 1 or 0).
	/// </summary>
	public static class AntPlayerPrefsHelper
	{
		public static void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
			PlayerPrefs.Save();
		}

		public static bool GetBool(string key, bool defaultValue)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultValue;
		}
	}
}
