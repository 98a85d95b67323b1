/*
 * Holds the sync-complete callback that restarts matchmaking whenever a server data sync finishes,
 * whatever the sync results.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class DeckValidationServerSyncResponseHolder {

        [Inject]
        public IMatchmakingClient MatchClient { private get; set; }

        public virtual void ServerSyncResponder(ServerSyncResults results) {
            MatchClient.FindMatchAsync();
        }
    }
}
