using System;

namespace BravoNor.Engine.Utilities {
    /// <summary>
    /// Syncs the player's data with the server at the levels requested; the completion actions
    /// run when a sync finishes.
    /// </summary>
    public interface ISyncCoordinator {
        void RequestSyncLevel(SyncDataType dataType, SyncLevelRequired level);
        void AddSyncCompleteAction(Action<ServerSyncResults> action);
        void RemoveSyncCompleteAction(Action<ServerSyncResults> action);
        void SyncData();
    }
}
