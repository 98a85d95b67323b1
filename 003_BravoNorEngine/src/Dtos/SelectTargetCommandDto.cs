/*
 * Protobuf command carrying TargetId and OrderInLane; their tags 1 and 2 fix the wire format.
 */
using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    [ProtoContract]
    public class SelectTargetCommandDto : GameCommandDto {
        [ProtoMember(1)]
        public int TargetId;

        [ProtoMember(2)]
        public int OrderInLane;
    }
}
