/*
 * Declares PlayType as an enum with no named members.
 */
namespace BravoNor.Engine.Dtos {
    public enum PlayType {
    }
}
