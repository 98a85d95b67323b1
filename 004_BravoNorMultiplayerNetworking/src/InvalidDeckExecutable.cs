/*
 * Handles the server reporting an invalid deck. On the first report it spends the counter's single
 * retry and registers the responder that restarts matchmaking. It then requests a full sync of
 * both cards and inventory and starts the sync. If the deck is reported invalid again before the
 * counter is reset, it reports a data-formation matchmaking error and stops.
 */
using System.Collections.Generic;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class InvalidDeckExecutable : JsonExecutable {

        public Dictionary<string,object> Data { get; set; }

        [Inject]
        public ISyncCoordinator SyncCoordinator { private get; set; }

        [Inject]
        public DeckValidationFailCounter BeanCounter { private get; set; }

        [Inject]
        public DeckValidationServerSyncResponseHolder DeckValidationServerSyncResponseHolder { private get; set; }

        [Inject]
        public MatchmakingStateUpdateHandler StateUpdateHandler { private get; set; }

        public void Execute()
        {
            // The one retry is used: the deck is still invalid after the resync, so matchmaking ends.
            if (!BeanCounter.ShouldRetry ())
            {
                StateUpdateHandler.HandleMakeMatchError (new ServerErrorResponseDto { ErrorCode = ServerErrorResponseDto.ErrorCodes.DataFormation, ErrorDetail = "the deck is invalid after the resync" });
                return;
            }
            BeanCounter.Increment ();
            // The responder is registered before SyncData so that it is in place when the sync
            // completes; the counter's Reset removes it again.
            SyncCoordinator.AddSyncCompleteAction (DeckValidationServerSyncResponseHolder.ServerSyncResponder);
            // Both sync levels are queued first, so that the single SyncData call covers cards and
            // inventory together.
            SyncCoordinator.RequestSyncLevel (SyncDataType.Cards, SyncLevelRequired.FullSync);
            SyncCoordinator.RequestSyncLevel (SyncDataType.Inventory, SyncLevelRequired.FullSync);
            SyncCoordinator.SyncData ();
        }
    }
}
