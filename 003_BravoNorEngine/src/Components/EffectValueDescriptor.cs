/*
 * Declares EffectValueDescriptor, a Component subclass with no fields or methods.
 */
namespace BravoNor.Engine.Components {
    public class EffectValueDescriptor : Component { }
}
