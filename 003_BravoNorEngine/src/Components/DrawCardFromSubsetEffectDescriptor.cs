/*
 * Declares DrawCardFromSubsetEffectDescriptor, a Component subclass with no fields or methods.
 */
namespace BravoNor.Engine.Components {
    public class DrawCardFromSubsetEffectDescriptor : Component { }
}
