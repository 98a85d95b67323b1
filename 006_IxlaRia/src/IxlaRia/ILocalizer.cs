using System;
using UnityEngine;

namespace IxlaRia
{

	/// <summary>
	/// A default instance has all three delegates null, so fill every field before handing it over.
	/// </summary>
	public struct LocalizerDelegates
	{
		public HasLocalizationDelegate hasLocalization;
		public GetLocalizedStringDelegate getLocalizedString;
		public GetLocalizedDateDelegate getLocalizedDate;
	}

	public delegate string GetLocalizedStringDelegate(string key);
	public delegate bool HasLocalizationDelegate(string key);
	/// <summary>
	/// The format string travels with the date, leaving its interpretation to the delegate.
	/// </summary>
	public delegate string GetLocalizedDateDelegate(DateTime dateTime, string formatString);

	/**
	 * An interface for handling requests for localized strings
	 */
	public interface ILocalizer
	{
		/// <summary>
		/// The struct is passed by value, so later edits to the caller's copy are not seen here.
		/// </summary>
		void SetLocalizerDelegates(LocalizerDelegates delegates);

		void SetSocialLocalizerInterface(ISocialLocalizer socialLocalizer);

		/**
		 * Returns true if the lookup key matches a localized string
		 */
		bool HasLocalization(string key);

		/**
		 * Returns the localized string matching the lookup key
		 */
		string GetLocalizedString(string key);

		/**
		 * Returns the localized string matching the lookup key
		 */
		string GetLocalizedStringSafe(string key);

		/**
		 * The same, for the localization key the config holds under the key
		 */
		bool HasLocalization(LocalizationConfigKey key);

		string GetLocalizedString(LocalizationConfigKey key);

		/**
		 * Returns the number formatted for the current language
		 */
		string GetLocalizedNumber(int value);

		/**
		 * Returns translated DateTime
		 */
		string GetLocalizedDate(DateTime date, string dateTimeFormatParameter);

		/**
		 * Localizes any localized strings on supplied GameObject
		 */
		void UpdateLocalizedStrings(GameObject rootObject);
	}
}
