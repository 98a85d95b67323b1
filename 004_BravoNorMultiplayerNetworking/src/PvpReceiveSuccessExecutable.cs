/*
 * Reads a server success response from the envelope's Data bytes and only logs its command type;
 * the game state is not touched.
 */
namespace BravoNor.Multiplayer.Networking
{
    using Engine;
    using Engine.Dtos;

    public class PvpReceiveSuccessExecutable : IEnvelopeExecutable
    {
        [Inject] public ISerializationPlatform Serializer { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }
        
        public byte[] Data { get; set; }
        
        public void Execute()
        {
            var successResponse = new CommandSuccessResponseDto();
            // Data is set by the envelope factory before Execute runs.
            Serializer.Deserialize(Data, successResponse);
            var typeName = successResponse.CommandType;
            Logger.LogDebug("PVP",
                $"Success for command: {typeName}");
        }
    }
}
