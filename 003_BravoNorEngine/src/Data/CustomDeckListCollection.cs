using System.Collections.Generic;

namespace BravoNor.Engine.Data {
    /// <summary>
    /// Every hero's saved decks, by hero id.
    /// </summary>
    public class CustomDeckListCollection {
        public Dictionary<string, List<CustomDeckList>> CustomDecks = new Dictionary<string, List<CustomDeckList>>();
    }
}
