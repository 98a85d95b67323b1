/*
 * Effect holding only a GroupId string, shaped like RemoveBuffEffect.
 */
namespace BravoNor.Engine.Effects {
    public class RemoveModifySunCostEffect : Effect {
        public string GroupId;
    }
}
