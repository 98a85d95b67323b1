/*
 * Starts polling the matchmaking client for a match when executed.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class StartMatchmakingPollingExecutable : IExecutable
    {
        [Inject]
        public IMatchmakingClient Poller { private get; set; }

        public void Execute()
        {
            Poller.PollForMatch();
        }
    }
}
