using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    /// <summary>
    /// A move sent to the opponent: the acting player's entity id and, for plays, the play. Each
    /// command type is a subtype, so the bytes say which one was sent.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(10, typeof(PlayCardCommandDto))]
    [ProtoInclude(11, typeof(EndTurnCommandDto))]
    [ProtoInclude(12, typeof(ConcedeCommandDto))]
    [ProtoInclude(13, typeof(ForceEndTurnCommandDto))]
    [ProtoInclude(14, typeof(EndSuperblockCommandDto))]
    [ProtoInclude(15, typeof(EndMulliganCommandDto))]
    [ProtoInclude(16, typeof(PlaySuperblockCommandDto))]
    [ProtoInclude(17, typeof(MulliganCommandDto))]
    [ProtoInclude(18, typeof(SelectTargetCommandDto))]
    public class GameCommandDto {
        [ProtoMember(1)]
        public int PlayerEntityId;

        [ProtoMember(2)]
        public Play Play;
    }
}
