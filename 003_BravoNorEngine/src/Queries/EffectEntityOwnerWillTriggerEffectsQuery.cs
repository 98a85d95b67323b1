/*
 * Declares EffectEntityOwnerWillTriggerEffectsQuery, an EntityQuery subclass with no members.
 */
namespace BravoNor.Engine.Queries {
    public class EffectEntityOwnerWillTriggerEffectsQuery : EntityQuery { }
}
