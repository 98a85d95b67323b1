/*
 * Effect holding a single DrawnCardId field and no behaviour of its own.
 */
namespace BravoNor.Engine.Effects {
    public class KeepSuperblockCardEffect : Effect {
        public int DrawnCardId;
    }
}
