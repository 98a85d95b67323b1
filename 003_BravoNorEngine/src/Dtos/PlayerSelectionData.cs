using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    /// <summary>
    /// What a player brings to a match: their id, faction and deck.
    /// </summary>
    [ProtoContract]
    public class PlayerSelectionData {
        [ProtoMember(1)]
        public string PlayerId;

        [ProtoMember(2)]
        public FactionType Faction;

        [ProtoMember(3)]
        public string DeckId;

        public override string ToString() {
            return $"{PlayerId} {Faction} deck {DeckId}";
        }
    }
}
