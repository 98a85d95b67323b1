/*
 * Enum naming two kinds of data to sync: Cards and Inventory.
 */
namespace BravoNor.Engine.Utilities {
    public enum SyncDataType {
        Cards,
        Inventory
    }
}
