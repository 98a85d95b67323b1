/*
 * Reads a server failure response from the envelope's Data bytes and logs its command type and
 * reason. It then reports ServerError, whatever the reason was.
 */
namespace BravoNor.Multiplayer.Networking
{
    using Engine;
    using Engine.Dtos;

    public class PvpReceiveFailureExecutable : IEnvelopeExecutable
    {
        [Inject] public ISerializationPlatform Serializer { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }
        [Inject] public GameStateUpdateHandler Handler { private get; set; }
        
        public byte[] Data { get; set; }
        
        public void Execute()
        {
            var failureResponse = new CommandFailureResponseDto();
            // Data must be set by the envelope factory before Execute runs.
            Serializer.Deserialize(Data, failureResponse);
            Logger.LogError("PVP",
                $"Failure for command: {failureResponse.CommandType}, reason: {failureResponse.Reason}");
            Handler.HandleFailure(ServiceFailure.ServerError);
        }
    }
}
