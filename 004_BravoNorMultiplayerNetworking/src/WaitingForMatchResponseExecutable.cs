/*
 * Handles a "still waiting" matchmaking response: it reads the "eta" value from Data, reports it
 * to the state handler, and polls again. This makes each waiting response trigger the next poll,
 * so polling continues until some other response arrives.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class WaitingForMatchResponseExecutable : JsonExecutable
    {
        public const string WAIT_TIME_KEY = "eta";

        [Inject]
        public MatchmakingStateUpdateHandler StateUpdateHandler { private get; set; }

        [Inject]
        public IMatchmakingClient Poller { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var provider = new JsonValueProvider(Data);
            // The value stays as the provider returns it and is passed on unparsed, and
            // HandleWaitingForMatch takes a string.
            var waitTimeSeconds = provider.GetValue(WAIT_TIME_KEY);
            StateUpdateHandler.HandleWaitingForMatch(waitTimeSeconds);
            Poller.PollForMatch();
        }
    }
}
