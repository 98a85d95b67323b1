/*
 * Condition derives from Component without members; ConditionEvaluator.Evaluate takes it as its
 * first argument.
 */
namespace BravoNor.Engine.Components {
    public class Condition : Component { }
}
