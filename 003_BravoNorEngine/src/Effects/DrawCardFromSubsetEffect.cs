/*
 * Declares DrawCardFromSubsetEffect, an Effect subclass that adds no members of its own.
 */
namespace BravoNor.Engine.Effects {
    public class DrawCardFromSubsetEffect : Effect { }
}
