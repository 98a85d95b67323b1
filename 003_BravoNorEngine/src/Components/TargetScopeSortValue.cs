/*
 * TargetScopeSortValue has no named constants and is read by GalveTix via ReadEnum.
 */
namespace BravoNor.Engine.Components {
    public enum TargetScopeSortValue {
    }
}
