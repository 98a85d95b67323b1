/*
 * EndTurnCommandDto is a GameCommandDto contract adding no protobuf fields.
 */
using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    [ProtoContract]
    public class EndTurnCommandDto : GameCommandDto { }
}
