/*
 * Handles a MatchReady response by decoding the opponent's selection data from the "sd" field and
 * reading the match ticket from "gi". A missing ticket, or selection data that is missing or
 * cannot be decoded, is reported as JSON_DATA_INCOMPLETE_OR_INCORRECT, and nothing is stored.
 * Otherwise both values go into PvpModel, and the matchmaking handler is told the match is made.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class MatchReadyResponseExecutable : JsonExecutable, IExecutable
    {
        public const string OPPONENT_SELECTION_DATA_KEY = "sd";

        [Inject]
        public PvpModel PvpModel { private get; set; }

        [Inject]
        public MatchmakingStateUpdateHandler StateUpdateHandler { private get; set; }

        [Inject]
        public ISerializationPlatform Serializer { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var valueProvider = new JsonValueProvider(Data);

            // Decoding runs before the ticket check, so a bad "sd" value is logged even when the
            // ticket is also missing.
            var opponentSelectionData = GetPlayerSelectionData(valueProvider);
            var ticket = valueProvider.GetValue("gi");

            if (IsInvalidTicket(ticket))
            {
                StateUpdateHandler.HandleError(new GameError(GameErrorCode.JSON_DATA_INCOMPLETE_OR_INCORRECT));
                return;
            }

            if (IsInvalidPlayerSelectionData(opponentSelectionData))
            {
                StateUpdateHandler.HandleError(new GameError(GameErrorCode.JSON_DATA_INCOMPLETE_OR_INCORRECT));
                return;
            }

            HandleValidData(opponentSelectionData, ticket);
        }

        private static bool IsInvalidPlayerSelectionData(PlayerSelectionData opponentSelectionData)
        {
            return opponentSelectionData == null;
        }

        private static bool IsInvalidTicket(string ticket)
        {
            return string.IsNullOrEmpty(ticket);
        }

        private void HandleValidData(PlayerSelectionData opponentSelectionData, string ticket)
        {
            // The model is filled before HandleMatchMade, so the handler sees the new opponent
            // data and ticket.
            PvpModel.OpponentSelectionData = opponentSelectionData;
            PvpModel.MatchmakingTicket = ticket;
            StateUpdateHandler.HandleMatchMade();
        }

        private PlayerSelectionData GetPlayerSelectionData(JsonValueProvider valueProvider)
        {
            string opponentDataString = valueProvider.GetValue(OPPONENT_SELECTION_DATA_KEY);
            // An empty or absent "sd" returns null without logging.
            if (!string.IsNullOrEmpty(opponentDataString))
            {
                return DeserializePlayerSelectionData(opponentDataString);
            }

            return null;
        }

        private PlayerSelectionData DeserializePlayerSelectionData(string serializedPlayerSelectionData)
        {
            try
            {
                // "sd" is Base64 text. A malformed string throws FormatException, which the catch
                // turns into a logged error and a null result.
                byte[] bytes = Convert.FromBase64String(serializedPlayerSelectionData);
                var toFill = new PlayerSelectionData();
                // The return value is ignored and toFill is returned, so the serializer has to
                // populate the instance passed in.
                Serializer.Deserialize(bytes, toFill);
                return toFill;
            }
            catch (Exception e)
            {
                Logger.LogError("PVP", $"Error deserializing opponent selection data: {e}");
                return null;
            }
        }
    }
}
