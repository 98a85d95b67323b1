/*
 * Member-less Component subclass with no relation to CreateCardEffectDescriptor beyond their
 * shared Component base.
 */
namespace BravoNor.Engine.Components {
    public class CreateCardFromSubsetEffectDescriptor : Component { }
}
