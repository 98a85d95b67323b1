/*
 * Declares AttackInLaneEffectDescriptor, deriving from Component directly rather than from
 * EffectDescriptor.
 */
namespace BravoNor.Engine.Components {
    public class AttackInLaneEffectDescriptor : Component { }
}
