/*
 * Declares DeckPosition as an enum with no named members.
 */
namespace BravoNor.Engine.Effects {
    public enum DeckPosition {
    }
}
