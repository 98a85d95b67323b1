/*
 * Reacts to an incoming message by reading its game id string and passing it to SendImHereRequest
 * on the injected matchmaking client.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpImHereExecutable : JsonExecutable, IExecutable
    {
        [Inject]
        public IMatchmakingClient MatchmakingClient { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var valueProvider = new JsonValueProvider(Data);
            var gameId = valueProvider.GetValue(PvPDataKey.GameId);
            MatchmakingClient.SendImHereRequest(gameId);
        }
    }
}
