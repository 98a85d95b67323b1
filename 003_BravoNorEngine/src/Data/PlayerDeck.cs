/*
 * PlayerDeck is a plain class with no members.
 */
namespace BravoNor.Engine.Data {
    public class PlayerDeck { }
}
