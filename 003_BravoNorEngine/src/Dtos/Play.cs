using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    /// <summary>
    /// One move by the player whose entity id it carries.
    /// </summary>
    [ProtoContract]
    public class Play {
        [ProtoMember(1)]
        public int PlayerId;

        [ProtoMember(2)]
        public PlayType Type;

        public Play Clone() {
            return (Play)MemberwiseClone();
        }
    }
}
