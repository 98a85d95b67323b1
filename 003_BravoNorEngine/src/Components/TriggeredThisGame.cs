/*
 * TriggeredThisGame derives from Component directly, not from Triggered, and adds nothing.
 */
namespace BravoNor.Engine.Components {
    public class TriggeredThisGame : Component { }
}
