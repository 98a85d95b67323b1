/*
 * Effect whose public fields hold an Amount, a Duration, a GroupId and an ActivationTime, with no
 * methods.
 */
using BravoNor.Engine.Components.Data;

namespace BravoNor.Engine.Effects {
    public class GainSunEffect : Effect {
        public EffectDuration Duration;
        public int Amount;
        public string GroupId;
        public ActivationTime ActivationTime;
    }
}
