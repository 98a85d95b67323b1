/*
 * Effect carrying a GrantableAbilityType and an EffectDuration as public fields, with no methods.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Effects {
    public class GrantAbilityEffect : Effect {
        public GrantableAbilityType GrantableAbilityType;
        public EffectDuration Duration;
    }
}
