/*
 * PlayerInfoCondition derives from Component directly, not from Condition, and adds nothing.
 */
namespace BravoNor.Engine.Components {
    public class PlayerInfoCondition : Component { }
}
