/*
 * Receives game lifecycle results: initialization, state updates, errors from init, send and poll
 * (each with the server's error DTO), service failures, duplicate plays and an invalid opponent
 * state.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public interface GameStateUpdateHandler
    {
        void HandleGameInitialized();
        void HandleGameStateUpdated();
        void HandleGameInitializationError(GameError error, ServerErrorResponseDto serverErrorDto);
        void HandleSendPlayError(GameError error, ServerErrorResponseDto serverErrorDto);
        void HandleMessagePollError(GameError error, ServerErrorResponseDto serverErrorDto);
        void HandleFailure(ServiceFailure reason);
        void HandleDuplicatePlayReceived();
        void HandleOpponentGameStateInvalid();
    }
}
