namespace BravoNor.Engine.Dtos {
    /// <summary>
    /// The hero and deck the player has chosen to play with.
    /// </summary>
    public class PlayerSelectionData {
        public string HeroId;
        public string HeroAssetId;
        public string DeckId;
        public string DeckName;
        public FactionType Faction;
    }
}
