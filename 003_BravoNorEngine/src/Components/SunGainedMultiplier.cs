/*
 * SunGainedMultiplier derives from Component directly, not from Multiplier, adding nothing.
 */
namespace BravoNor.Engine.Components {
    public class SunGainedMultiplier : Component { }
}
