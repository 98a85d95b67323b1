using System;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Knows the languages the game's fonts are set up for; text styles per language are applied
	/// only in those.
	/// </summary>
	public class LocalizedFontProvider
	{
		[Inject]
		public LocaleProvider LocaleProvider { private get; set; }

		private string[] ValidLanguages = new string[0];

		public void Init(string[] validLanguages)
		{
			ValidLanguages = validLanguages ?? new string[0];
		}

		public bool IsValidLanguage()
		{
			return Array.IndexOf(ValidLanguages, LocaleProvider.GetLanguageCode()) >= 0;
		}
	}
}
