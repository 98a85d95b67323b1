/*
 * Contract for deciding whether a Condition holds for an entity within an EntityQueryContext.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Engine {
    public interface ConditionEvaluator {
        bool Evaluate(Condition condition, Entity entity, EntityQueryContext context);
    }
}
