using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Game;
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Carries a PvP match from matchmaking into the game: a match made is signalled (the game's
    /// side sets the battle up and starts the game's initialization), an initialized game starts
    /// the game (and with it the polling for the opponent's moves). Every update and error is
    /// written to the "PVP" log channel; a move received twice is told to the game's telemetry.
    /// </summary>
    public class PvpFlowHandler : MatchmakingStateUpdateHandler, GameStateUpdateHandler
    {
        /// <summary>
        /// The start service is taken when needed: it wraps the game's local one, which exists only
        /// once a game is under way; so is the deck validation counter, whose retry starts
        /// matchmaking again through this handler.
        /// </summary>
        [Inject]
        public IInjectionBinder InstanceFactory { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public PvpMatchMadeSignal MatchMadeSignal { private get; set; }

        [Inject]
        public DuplicatePlayReceivedSignal DuplicatePlayReceivedSignal { private get; set; }

        public void HandleWaitingForMatch(string timeToWait)
        {
            Logger.LogDebug("PVP", "Waiting for a match, eta " + timeToWait);
        }

        /// <summary>
        /// The match made ends this matchmaking's invalid-deck retry: the next one may resync again.
        /// </summary>
        public void HandleMatchMade()
        {
            Logger.LogDebug("PVP", "Match made");
            InstanceFactory.GetInstance<DeckValidationFailCounter>().Reset();
            MatchMadeSignal.Dispatch();
        }

        public void HandleMakeMatchError(ServerErrorResponseDto response)
        {
            Logger.LogError("PVP", "Matchmaking failed: " + response);
        }

        public void HandleMatchPollingError(ServerErrorResponseDto response)
        {
            Logger.LogError("PVP", "Match polling failed: " + response);
        }

        public void HandleError(GameError error)
        {
            Logger.LogError("PVP", "Matchmaking error: " + error);
        }

        public void HandleCreateChallengeError(ServerErrorResponseDto response)
        {
            Logger.LogError("PVP", "Challenge failed: " + response);
        }

        public void HandleGameInitialized()
        {
            Logger.LogDebug("PVP", "Game initialized");
            InstanceFactory.GetInstance<StartGameService>().StartGame();
        }

        public void HandleGameStateUpdated()
        {
            Logger.LogDebug("PVP", "Opponent's move applied");
        }

        public void HandleGameInitializationError(GameError error, ServerErrorResponseDto serverErrorDto)
        {
            Logger.LogError("PVP", $"Game initialization failed: {error} {serverErrorDto}");
        }

        public void HandleSendPlayError(GameError error, ServerErrorResponseDto serverErrorDto)
        {
            Logger.LogError("PVP", $"Sending a move failed: {error} {serverErrorDto}");
        }

        public void HandleMessagePollError(GameError error, ServerErrorResponseDto serverErrorDto)
        {
            Logger.LogError("PVP", $"Polling for moves failed: {error} {serverErrorDto}");
        }

        public void HandleFailure(ServiceFailure reason)
        {
            Logger.LogError("PVP", "Opponent's move failed: " + reason);
        }

        public void HandleDuplicatePlayReceived()
        {
            Logger.LogWarning("PVP", "Duplicate move received");
            DuplicatePlayReceivedSignal.Dispatch();
        }

        public void HandleOpponentGameStateInvalid()
        {
            Logger.LogError("PVP", "Opponent's game state is invalid");
        }
    }
}
