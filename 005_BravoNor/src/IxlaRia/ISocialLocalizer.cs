using System;

namespace IxlaRia
{
    /// <summary>
    /// The host game's localization, handed to the framework so its views use the game's keys.
    /// </summary>
    public interface ISocialLocalizer
    {
        bool HasLocalization(string key);

        string GetLocalizedString(string key);

        string GetLocalizedDate(DateTime dateTime, string formatString);
    }
}
