/*
 * Declares CanPlayFighterInSurprisePhaseEffect, an Effect subclass with no members of its own.
 */
namespace BravoNor.Engine.Effects {
    public class CanPlayFighterInSurprisePhaseEffect : Effect { }
}
