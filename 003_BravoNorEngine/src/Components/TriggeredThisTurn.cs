/*
 * TriggeredThisTurn derives from Component directly, not from Triggered, declaring no members.
 */
namespace BravoNor.Engine.Components {
    public class TriggeredThisTurn : Component { }
}
