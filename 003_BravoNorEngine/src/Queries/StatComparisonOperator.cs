/*
 * Declares StatComparisonOperator as an enum with no named members.
 */
namespace BravoNor.Engine.Queries {
    public enum StatComparisonOperator {
    }
}
