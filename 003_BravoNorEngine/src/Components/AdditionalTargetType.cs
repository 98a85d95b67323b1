/*
 * Declares AdditionalTargetType with no named constants; GalveTix reads it through ReadEnum.
 */
namespace BravoNor.Engine.Components {
    public enum AdditionalTargetType {
    }
}
