using UnityEngine;

namespace BravoNor.Utilities
{
	/// <summary>
	/// The language the game is shown in: the device's language when the game has it, English
	/// otherwise.
	/// </summary>
	public class LocaleProvider
	{
		public string GetLanguageCode()
		{
			switch (UnityEngine.Application.systemLanguage)
			{
				case SystemLanguage.French:
					return "fr";
				case SystemLanguage.German:
					return "de";
				case SystemLanguage.Italian:
					return "it";
				case SystemLanguage.Spanish:
					return "es";
				case SystemLanguage.Portuguese:
					return "pt";
				default:
					return "en";
			}
		}
	}
}
