/*
 * ChargeBlockMeterEffectDescriptor derives from Component directly and declares no members.
 */
namespace BravoNor.Engine.Components {
    public class ChargeBlockMeterEffectDescriptor : Component { }
}
