/*
 * Component subtype ModifySunCostEffectDescriptor; everything it has comes from the Component
 * base.
 */
namespace BravoNor.Engine.Components {
    public class ModifySunCostEffectDescriptor : Component { }
}
