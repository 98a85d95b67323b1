/*
 * Carries the same GrantableAbilityType and EffectDuration fields as GrantAbilityEffect, with no
 * methods.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Effects {
    public class RemoveGrantAbilityEffect : Effect {
        public GrantableAbilityType GrantableAbilityType;
        public EffectDuration Duration;
    }
}
