/*
 * Effect holding one DeckPosition field, an enum that has no named members.
 */
namespace BravoNor.Engine.Effects {
    public class ReturnCardToPlayersDeckEffect : Effect {
        public DeckPosition DeckPosition;
    }
}
