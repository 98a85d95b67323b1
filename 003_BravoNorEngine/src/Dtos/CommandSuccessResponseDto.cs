/*
 * Protobuf contract for a successful command, carrying only CommandType as field 1.
 */
using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    [ProtoContract]
    public class CommandSuccessResponseDto {
        [ProtoMember(1)]
        public string CommandType;
    }
}
