using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    /// <summary>
    /// The card a player sends back in the mulligan.
    /// </summary>
    [ProtoContract]
    public class MulliganData {
        [ProtoMember(1)]
        public int PlayerId;

        [ProtoMember(2)]
        public int CardId;
    }
}
