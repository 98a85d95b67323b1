/*
 * BuffEffectDescriptor derives from Component directly, not from EffectDescriptor, and adds
 * nothing.
 */
namespace BravoNor.Engine.Components {
    public class BuffEffectDescriptor : Component { }
}
