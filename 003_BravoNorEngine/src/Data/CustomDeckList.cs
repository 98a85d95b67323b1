using System.Collections.Generic;

namespace BravoNor.Engine.Data {
    /// <summary>
    /// One saved deck: its display name, the file name it is keyed by, its theme and its card
    /// ids (main deck and superpowers together).
    /// </summary>
    public class CustomDeckList {
        public string DeckName;
        public string DeckFileName;
        public string ThemeName;
        public List<int> Cards = new List<int>();
    }
}
