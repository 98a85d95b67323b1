/*
 * Declares QueryEntityConditionEvaluationType with no named constants; GalveTix reads it with
 * ReadEnum.
 */
namespace BravoNor.Engine.Components {
    public enum QueryEntityConditionEvaluationType {
    }
}
