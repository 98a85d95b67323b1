/*
 * Enum with two sync levels, Detailed and FullSync.
 */
namespace BravoNor.Engine.Utilities {
    public enum SyncLevelRequired {
        Detailed,
        FullSync
    }
}
