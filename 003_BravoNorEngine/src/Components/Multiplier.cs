/*
 * Multiplier derives from Component without members; none of the shown multiplier classes inherit
 * from it.
 */
namespace BravoNor.Engine.Components {
    public class Multiplier : Component { }
}
