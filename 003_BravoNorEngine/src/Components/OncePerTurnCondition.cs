/*
 * OncePerTurnCondition derives from Component directly, not from Condition, declaring no members.
 */
namespace BravoNor.Engine.Components {
    public class OncePerTurnCondition : Component { }
}
