/*
 * Protobuf contract deriving from GameCommandDto that declares no members of its own.
 */
using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    [ProtoContract]
    public class EndSuperblockCommandDto : GameCommandDto { }
}
