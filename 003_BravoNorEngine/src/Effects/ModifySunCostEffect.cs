/*
 * Effect holding a SunCostDelta, a BuffDuration and a GroupId as fields, with no methods.
 */
namespace BravoNor.Engine.Effects {
    public class ModifySunCostEffect : Effect {
        public int SunCostDelta;
        public EffectDuration BuffDuration;
        public string GroupId;
    }
}
