/*
 * Declares BlockingEffect, an Effect subclass that adds no members of its own.
 */
namespace BravoNor.Engine {
    public class BlockingEffect : Effect { }
}
