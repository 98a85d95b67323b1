/*
 * GainSunEffectDescriptor derives from Component directly, not from EffectDescriptor, adding
 * nothing.
 */
namespace BravoNor.Engine.Components {
    public class GainSunEffectDescriptor : Component { }
}
