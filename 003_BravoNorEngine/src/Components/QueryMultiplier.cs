/*
 * QueryMultiplier derives from Component directly, not from Multiplier, adding no members.
 */
namespace BravoNor.Engine.Components {
    public class QueryMultiplier : Component { }
}
