/*
 * Declares TurnInterruptTimer, deriving from Component directly rather than from TurnTimer.
 */
namespace BravoNor.Engine.Components {
    public class TurnInterruptTimer : Component { }
}
