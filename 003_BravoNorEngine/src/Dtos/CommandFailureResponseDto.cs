/*
 * Protobuf contract for a failed command, with CommandType in field 1 and Reason in field 2.
 */
using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    [ProtoContract]
    public class CommandFailureResponseDto {
        [ProtoMember(1)]
        public string CommandType;

        [ProtoMember(2)]
        public string Reason;
    }
}
