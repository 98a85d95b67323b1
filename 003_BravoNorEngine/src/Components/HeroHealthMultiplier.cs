/*
 * HeroHealthMultiplier derives from Component directly, not from Multiplier, and adds nothing.
 */
namespace BravoNor.Engine.Components {
    public class HeroHealthMultiplier : Component { }
}
