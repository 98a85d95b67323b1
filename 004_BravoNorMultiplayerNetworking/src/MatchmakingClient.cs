/*
 * Drives the local player's matchmaking requests: each call builds a JSON body from the PvpModel's
 * selection data or from a game id, and posts it with PostWithoutRetries. Find and poll requests
 * keep the returned handle and put the matchmaking state machine in the cancellable state, so
 * CancelMatchmaking can abort them. The im-here request drops that handle and enters the
 * uncancellable state. After that, cancelling does nothing until another find or poll request is
 * made. Server errors go to the injected MatchmakingStateUpdateHandler.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Serialization;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer.Config;

namespace BravoNor.Multiplayer.Networking
{
    public class MatchmakingClient : IMatchmakingClient
    {
        /// <summary>
        /// Key under which the Base64 selection data travels in find and poll bodies.
        /// </summary>
        const string SELECTION_DATA_KEY = "sd";

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public ISerializationPlatform SerializationPlatform { get; set; }

        [Inject]
        public MultiplayerUrlFactory MultiplayerConfig { get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }

        [Inject]
        public JsonWrapper JsonWraps { private get; set; }

        [Inject]
        public PvpDataPoster Poster { private get; set; }

        [Inject]
        public MatchmakingStateUpdateHandler StateUpdateHandler { private get; set; }

        [Inject]
        public IRoutineRunner Runner { get; set; }

        [Inject]
        public BasicStateMachine<Cancelable> MatchMakingStateMachine { get; set; }

        public void FindMatchAsync()
        {
            var serializedSelectionData = BuildRequestBody(PvpModel.PlayerSelectionData.Faction, PvpModel.PlayerSelectionData);
            var makeMatchUrl = MultiplayerConfig.GetUrl(MpCompleteUrl.MatchMaking);
            MakeCancellableRequest(makeMatchUrl, serializedSelectionData, StateUpdateHandler.HandleMakeMatchError);
        }

        /// <summary>
        /// Sends the same body as FindMatchAsync; only the URL and the error handler differ.
        /// </summary>
        public void PollForMatch()
        {
            var serializedSelectionData = BuildRequestBody(PvpModel.PlayerSelectionData.Faction, PvpModel.PlayerSelectionData);
            var url = MultiplayerConfig.GetUrl(MpCompleteUrl.MatchPoll);
            MakeCancellableRequest(url, serializedSelectionData, StateUpdateHandler.HandleMatchPollingError);
        }

        /// <summary>
        /// Errors from this request go to the same handler as match polling.
        /// </summary>
        public void SendImHereRequest(string gameId)
        {
            var imHereBody = BuildImHereRequestBody(gameId);
            var url = MultiplayerConfig.GetUrl(MpCompleteUrl.ImHere);
            MakeUncancellableRequest(url, imHereBody, StateUpdateHandler.HandleMatchPollingError);
        }

        private void MakeUncancellableRequest(string url, string body, Action<ServerErrorResponseDto> handleMatchPollingError)
        {
            // The handle is cleared first and the new one is not stored, so a later
            // CancelMatchmaking cannot abort this request.
            cachedPostHandle = null;
            MatchMakingStateMachine.TransitionTo(MatchmakingState.UNCANCELLABLE_STATE);
            Poster.PostWithoutRetries(url, body, handleMatchPollingError);
        }

        void MakeCancellableRequest(string url, string body, Action<ServerErrorResponseDto> errorHandler)
        {
            Logger.LogDebug("PVP", "Using Matchmaking url: " + url);
            // Each new cancellable request overwrites the stored handle, so only the latest one
            // can be cancelled.
            cachedPostHandle = Poster.PostWithoutRetries(url, body, errorHandler);
            MatchMakingStateMachine.TransitionTo(MatchmakingState.CANCELLABLE_STATE);
        }

        /// <summary>
        /// The body is the game id plus the faction letter, for example {"gi": id, "f": "Z"} for a
        /// zombie player.
        /// </summary>
        string BuildImHereRequestBody(string gameId)
        {
            var faction = GetFactionStringFromFactionType(PvpModel.PlayerSelectionData.Faction);
            var dictionary = new Dictionary<string, string> { { PvPDataKey.GameId, gameId }, { PvPDataKey.FactionKey, faction } };
            return JsonWraps.Serialize(dictionary);
        }

        public void CancelMatchmaking()
        {
            // The handle is cleared after cancelling, so a second call does nothing.
            if (cachedPostHandle != null)
            {
                cachedPostHandle.Cancel();
                cachedPostHandle = null;
            }
        }

        /// <summary>
        /// Selection data is serialized to bytes, turned into Base64 and sent with the faction
        /// letter, giving for example {"sd": "&lt;base64&gt;", "f": "P"}.
        /// </summary>
        string BuildRequestBody(FactionType faction, PlayerSelectionData playerSelectionData)
        {
            var serializedSelectionData = Convert.ToBase64String(SerializationPlatform.Serialize(playerSelectionData));
            var matchAsDictionary = new Dictionary<string, string> { { SELECTION_DATA_KEY, serializedSelectionData }, { PvPDataKey.FactionKey, GetFactionStringFromFactionType(faction) } };
            Logger.LogDebug("PVP", "Using PlayerSelectionData: " + playerSelectionData);
            return JsonWraps.Serialize(matchAsDictionary);
        }

        /// <summary>
        /// PLANT maps to "P" and ZOMBIE to "Z". Any other value throws, and the exception reaches
        /// the caller of the request method.
        /// </summary>
        public static string GetFactionStringFromFactionType(FactionType faction)
        {
            switch (faction)
            {
                case FactionType.PLANT:
                    return "P";
                case FactionType.ZOMBIE:
                    return "Z";
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Handle of the outstanding cancellable request, or null when there is none.
        /// </summary>
        Cancelable cachedPostHandle;
    }
}
