using UnityEngine;

namespace BravoNor.Engine
{
    /// <summary>
    /// The engine's player prefs.
    /// </summary>
    public class PlayerPrefsProvider
    {
        public void DeleteAll()
        {
            PlayerPrefs.DeleteAll();
        }
    }
}
