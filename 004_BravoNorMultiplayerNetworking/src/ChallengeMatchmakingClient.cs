/*
 * Sends a request to create a challenge against another player. The body starts from the player's
 * selection data in the PvP model, which the builder serializes into an "sd" entry. The other
 * player's id is added under "o", and the whole dictionary is serialized to JSON. The body is
 * posted once, without retries, to the create-challenge URL, and any error response goes to the
 * state handler's create-challenge error method.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Config;
using BravoNor.Core;
using BravoNor.Core.Serialization;

namespace BravoNor.Multiplayer.Networking
{
    public class ChallengeMatchmakingClient : IChallengeMatchmakingClient {
        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public MultiplayerUrlFactory MultiplayerConfig { private get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }

        [Inject]
        public JsonWrapper JsonWraps { private get; set; }

        [Inject]
        public PvpDataPoster Poster { private get; set; }

        [Inject]
        public MatchmakingStateUpdateHandler StateUpdateHandler { private get; set; }

        [Inject]
        public SelectionDataDictionaryBuilder SelectionDataBuilder { private get; set; }

        public void CreateChallengeAsync(string otherPlayerId)
        {
            string body = BuildRequestBody(otherPlayerId);
            string requestUrl = MultiplayerConfig.GetUrl(MpCompleteUrl.CreateChallenge);
            // Nothing is handed back to the caller, so the request cannot be cancelled from here.
            MakeUncancellableRequest(requestUrl, body, StateUpdateHandler.HandleCreateChallengeError);
        }

        private void MakeUncancellableRequest(string url, string body, Action<ServerErrorResponseDto> handleCreateMatchError)
        {
            Poster.PostWithoutRetries(url, body, handleCreateMatchError);
        }

        private string BuildRequestBody(string otherPlayerId)
        {
            Dictionary<string, string> body = SelectionDataBuilder.Build(PvpModel.PlayerSelectionData);
            // The builder returns a new dictionary that holds only "sd", so this Add does not
            // collide; Add would throw on a duplicate key.
            body.Add("o", otherPlayerId);

            Logger.LogDebug("PVP", "Using PlayerSelectionData: " + PvpModel.PlayerSelectionData);
            Logger.LogDebug("PVP", "Using OtherPlayerId: " + otherPlayerId);

            return JsonWraps.Serialize(body);
        }
    }
}
