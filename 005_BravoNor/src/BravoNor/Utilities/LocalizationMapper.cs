using System.Collections.Generic;
using System.IO;
using BravoNor.Engine;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Translates string keys into the current language. The language's strings are read on the
	/// first translation ("Localization/strings_" + language code); a key with no string stays as
	/// it is, and strings that cannot be read yet (their bundle is not downloaded) are read again
	/// on the next translation.
	/// </summary>
	public class LocalizationMapper
	{
		private const string STRINGS_PATH = "Localization/strings_";

		[Inject]
		public LocalizedStringReader LocalizedStringReader { private get; set; }

		[Inject]
		public LocaleProvider LocaleProvider { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		private Dictionary<string, string> Strings;

		public string TranslateString(string key)
		{
			if (Strings == null)
			{
				Strings = ReadStrings();
				if (Strings == null)
				{
					return key;
				}
			}
			string text;
			if (Strings.TryGetValue(key, out text))
			{
				return text;
			}
			Logger.LogWarning("LOCALIZATION", "No string for key " + key);
			return key;
		}

		/// <summary>
		/// Every string of the current language, key to text; null while they cannot be read.
		/// </summary>
		public Dictionary<string, string> LoadLocalizedStrings()
		{
			if (Strings == null)
			{
				Strings = ReadStrings();
			}
			return Strings;
		}

		private Dictionary<string, string> ReadStrings()
		{
			string path = STRINGS_PATH + LocaleProvider.GetLanguageCode();
			try
			{
				Dictionary<string, string> strings = LocalizedStringReader.ReadStrings(path);
				Logger.LogDebug("LOCALIZATION", "Read " + strings.Count + " strings from " + path);
				return strings;
			}
			catch (FileNotFoundException e)
			{
				Logger.LogWarning("LOCALIZATION", e.Message);
				return null;
			}
		}
	}
}
