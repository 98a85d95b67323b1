/*
 * Declares TransformIntoCardFromSubsetEffect, an Effect subclass with no members of its own.
 */
namespace BravoNor.Engine.Effects {
    public class TransformIntoCardFromSubsetEffect : Effect { }
}
