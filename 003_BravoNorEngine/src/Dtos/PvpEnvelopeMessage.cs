namespace BravoNor.Engine.Dtos {
    public class PvpEnvelopeMessage { }
}
