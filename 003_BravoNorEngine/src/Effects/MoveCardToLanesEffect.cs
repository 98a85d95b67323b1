/*
 * Effect with a single OrderInLane integer field and no methods.
 */
namespace BravoNor.Engine.Effects {
    public class MoveCardToLanesEffect : Effect {
        public int OrderInLane;
    }
}
