using UnityEngine;

namespace BravoNor.Engine
{
    /// <summary>
    /// The log levels chosen per channel, saved in the player prefs ("LogLevels") as one text.
    /// </summary>
    public class LogLevelChanger
    {
        private const string LogLevelsKey = "LogLevels";

        public string GetSavedLogLevels()
        {
            return PlayerPrefs.GetString(LogLevelsKey, string.Empty);
        }

        public void SetAndSaveLogLevels(string logLevels)
        {
            PlayerPrefs.SetString(LogLevelsKey, logLevels);
            PlayerPrefs.Save();
        }
    }
}
