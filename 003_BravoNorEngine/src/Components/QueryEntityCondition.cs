/*
 * QueryEntityCondition derives from Component directly, not from Condition, and declares nothing.
 */
namespace BravoNor.Engine.Components {
    public class QueryEntityCondition : Component { }
}
