/*
 * EffectDescriptor derives from Component without members; none of the shown descriptor classes
 * inherit from it.
 */
namespace BravoNor.Engine.Components {
    public class EffectDescriptor : Component { }
}
