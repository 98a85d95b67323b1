using ProtoBuf;

namespace BravoNor.Engine.Components {
    /// <summary>
    /// Marks a player's entity: the player's string id (as in its selection data) and faction.
    /// </summary>
    [ProtoContract]
    public class Player : Component {
        [ProtoMember(1)]
        public string PlayerId;

        [ProtoMember(2)]
        public FactionType Faction;
    }
}
