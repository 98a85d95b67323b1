/*
 * Component subtype ReturnCardToPlayersDeckEffectDescriptor; everything it has comes from the
 * Component base.
 */
namespace BravoNor.Engine.Components {
    public class ReturnCardToPlayersDeckEffectDescriptor : Component { }
}
