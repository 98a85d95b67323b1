/*
 * Effect with a single DiscardPileId integer field and no methods.
 */
namespace BravoNor.Engine.Effects {
    public class MoveToDiscardPileEffect : Effect {
        public int DiscardPileId;
    }
}
