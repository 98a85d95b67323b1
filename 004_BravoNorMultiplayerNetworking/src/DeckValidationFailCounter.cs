/*
 * Tracks whether the single allowed deck-validation retry is still available. Increment spends it,
 * and Reset restores it and removes the sync-complete responder that the invalid-deck handler
 * registered.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class DeckValidationFailCounter {

        [Inject]
        public ISyncCoordinator ServerSync { private get; set; }

        [Inject]
        public DeckValidationServerSyncResponseHolder DeckValidationServerSyncResponseHolder { private get; set; }
        /// <summary>
        /// Starts true, so the first invalid-deck response gets one resync attempt.
        /// </summary>
        private bool ShouldRetryAgain = true;

        public void Increment() {
            ShouldRetryAgain = false;
        }
        public virtual bool ShouldRetry() {
            return ShouldRetryAgain;
        }
        public virtual void Reset () {
            ShouldRetryAgain = true;
            ServerSync.RemoveSyncCompleteAction (DeckValidationServerSyncResponseHolder.ServerSyncResponder);
        }
    }
}
