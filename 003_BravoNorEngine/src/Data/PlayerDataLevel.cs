/*
 * Declares PlayerDataLevel with no named constants; GalveTix reads it through ReadEnum.
 */
namespace BravoNor.Engine.Data {
    public enum PlayerDataLevel {
    }
}
