/*
 * Receives matchmaking progress: the estimated wait (as a string), a made match, and errors from
 * make-match, polling, challenge creation or a general GameError.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public interface MatchmakingStateUpdateHandler
    {
        void HandleWaitingForMatch(string timeToWait);
        void HandleMatchMade();
        void HandleMakeMatchError(ServerErrorResponseDto response);
        void HandleMatchPollingError(ServerErrorResponseDto reponse);
        void HandleError(GameError error);
        void HandleCreateChallengeError(ServerErrorResponseDto response);
    }
}
