/*
 * Declares PlayerDeckCollection as a plain class with no members.
 */
namespace BravoNor.Engine.Data {
    public class PlayerDeckCollection { }
}
