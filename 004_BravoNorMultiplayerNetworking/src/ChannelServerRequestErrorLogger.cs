using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Writes each failed server request to the "NET" log channel as a warning.
    /// </summary>
    public class ChannelServerRequestErrorLogger : ServerRequestErrorLogger
    {
        [Inject]
        public ChannelLogger Logger { private get; set; }

        public void LogError(ServerErrorResponseDto serverErrorResponseDto)
        {
            Logger.LogWarning("NET", "Server request failed, retrying: " + serverErrorResponseDto);
        }
    }
}
