/*
 * TargetSelectionType has no named constants; GalveTix reads it through ReadEnum.
 */
namespace BravoNor.Engine.Components {
    public enum TargetSelectionType {
    }
}
