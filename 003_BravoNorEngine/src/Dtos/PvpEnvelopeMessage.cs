using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    /// <summary>
    /// A websocket message: its kind ("Command", "SuccessResponse" ...), the type of the data it
    /// carries, and that data serialized.
    /// </summary>
    [ProtoContract]
    public class PvpEnvelopeMessage {
        [ProtoMember(1)]
        public string Type;

        [ProtoMember(2)]
        public string DataType;

        [ProtoMember(3)]
        public byte[] Data;
    }
}
