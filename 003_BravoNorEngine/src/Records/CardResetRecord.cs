namespace BravoNor.Engine.Records {
    /// <summary>
    /// A card went back to its plain state (its buffs and effects gone): CardId is its entity,
    /// CardState what it now shows.
    /// </summary>
    public class CardResetRecord {
        public int CardId;
        public EntityState CardState;
    }
}
