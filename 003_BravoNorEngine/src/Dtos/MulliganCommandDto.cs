/*
 * GameCommandDto protobuf contract whose only added field, number 1, holds MulliganData.
 */
using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    [ProtoContract]
    public class MulliganCommandDto : GameCommandDto {
        [ProtoMember(1)]
        public MulliganData MulliganData;
    }
}
