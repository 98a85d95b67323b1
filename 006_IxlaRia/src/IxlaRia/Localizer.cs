/*
 * Resolves the framework's text keys through the host game's localization. An ISocialLocalizer,
 * once set, takes over every lookup; otherwise the LocalizerDelegates are used, with a missing
 * delegate meaning no localization, or culture formatting for dates. Keys without a localization
 * come back unchanged, and UpdateLocalizedStrings applies the lookup to UI texts.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
	/// <summary>
	/// Looks up the framework's texts in the host game's localization (its interface or delegates);
	/// a key with no localization stands for itself.
	/// </summary>
	public class Localizer : ILocalizer
	{
		[Inject]
		public IIxlaRiaConfig IxlaRiaConfig { get; set; }

		private LocalizerDelegates Delegates;
		private ISocialLocalizer SocialLocalizer;

		public void SetLocalizerDelegates(LocalizerDelegates delegates)
		{
			Delegates = delegates;
		}

		public void SetSocialLocalizerInterface(ISocialLocalizer socialLocalizer)
		{
			SocialLocalizer = socialLocalizer;
		}

		public bool HasLocalization(string key)
		{
			// Null or empty keys never have a localization, so GetLocalizedString returns them as
			// given.
			if (string.IsNullOrEmpty(key))
			{
				return false;
			}
			if (SocialLocalizer != null)
			{
				return SocialLocalizer.HasLocalization(key);
			}
			return Delegates.hasLocalization != null && Delegates.hasLocalization(key);
		}

		public string GetLocalizedString(string key)
		{
			if (!HasLocalization(key))
			{
				return key;
			}
			// Reached only when HasLocalization said yes, and it asks the same source that
			// HasLocalization asked.
			return SocialLocalizer != null ? SocialLocalizer.GetLocalizedString(key) : Delegates.getLocalizedString(key);
		}

		public bool HasLocalization(LocalizationConfigKey key)
		{
			// The config value for the key is the localization key; without a localization, the
			// config value itself is returned.
			return HasLocalization(IxlaRiaConfig.Get(key));
		}

		public string GetLocalizedString(LocalizationConfigKey key)
		{
			return GetLocalizedString(IxlaRiaConfig.Get(key));
		}

		public string GetLocalizedStringSafe(string key)
		{
			return GetLocalizedString(key) ?? string.Empty;
		}

		public string GetLocalizedNumber(int value)
		{
			// Formats with no decimals and with the current culture's group separators: 1234567
			// becomes "1,234,567" under en-US.
			return value.ToString("N0", CultureInfo.CurrentCulture);
		}

		public string GetLocalizedDate(DateTime date, string dateTimeFormatParameter)
		{
			if (SocialLocalizer != null)
			{
				return SocialLocalizer.GetLocalizedDate(date, dateTimeFormatParameter);
			}
			return Delegates.getLocalizedDate != null ? Delegates.getLocalizedDate(date, dateTimeFormatParameter) : date.ToString(dateTimeFormatParameter, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Replaces each text under the object that is a localization key with its localized text.
		/// </summary>
		public void UpdateLocalizedStrings(GameObject rootObject)
		{
			// The true argument includes inactive children, so hidden texts are localized too.
			foreach (Text text in rootObject.GetComponentsInChildren<Text>(true))
			{
				if (HasLocalization(text.text))
				{
					text.text = GetLocalizedString(text.text);
				}
			}
		}
	}
}
