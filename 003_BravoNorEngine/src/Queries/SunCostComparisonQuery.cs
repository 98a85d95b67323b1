/*
 * Declares SunCostComparisonQuery, an EntityQuery subclass with no members of its own.
 */
namespace BravoNor.Engine.Queries {
    public class SunCostComparisonQuery : EntityQuery { }
}
