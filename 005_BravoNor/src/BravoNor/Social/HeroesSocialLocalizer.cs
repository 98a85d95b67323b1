/*
 * Adapts the game's localization mapper to the social localizer interface and formats dates with
 * the current culture.
 */
using System;
using System.Globalization;
using BravoNor.Utilities;
using IxlaRia;

namespace BravoNor.Social
{
	/// <summary>
	/// The social views' texts from the game's strings.
	/// </summary>
	public class HeroesSocialLocalizer : ISocialLocalizer
	{
		[Inject]
		public LocalizationMapper LocalizationMapper { private get; set; }

		public bool HasLocalization(string key)
		{
			// A key counts as localized when translation returns something other than the key
			// itself. A string whose translation equals its key therefore reads as missing.
			return LocalizationMapper.TranslateString(key) != key;
		}

		public string GetLocalizedString(string key)
		{
			return LocalizationMapper.TranslateString(key);
		}

		public string GetLocalizedDate(DateTime dateTime, string formatString)
		{
			return dateTime.ToString(formatString, CultureInfo.CurrentCulture);
		}
	}
}
