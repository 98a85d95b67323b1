using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    /// <summary>
    /// What a player brings to a match: their id, faction, and the hero and deck they have chosen
    /// to play with.
    /// </summary>
    [ProtoContract]
    public class PlayerSelectionData {
        [ProtoMember(1)]
        public string PlayerId;

        [ProtoMember(2)]
        public FactionType Faction;

        [ProtoMember(3)]
        public string DeckId;

        [ProtoMember(4)]
        public string HeroId;

        [ProtoMember(5)]
        public string HeroAssetId;

        [ProtoMember(6)]
        public string DeckName;

        public override string ToString() {
            return $"{PlayerId} {Faction} hero {HeroId} deck {DeckId}";
        }
    }
}
