namespace BravoNor.Engine.Records {
    /// <summary>
    /// A card moved in the game: CardId is the card's entity, DestinationId the entity of the
    /// place it went to (a lane, a hand ...).
    /// </summary>
    public class CardMoveRecord {
        public int CardId;
        public int DestinationId;
    }
}
