/*
 * Protobuf contract on GameCommandDto; ForceEndTurnCommandDto adds no members of its own.
 */
using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    [ProtoContract]
    public class ForceEndTurnCommandDto : GameCommandDto { }
}
