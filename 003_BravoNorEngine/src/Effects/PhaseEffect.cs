/*
 * Abstract generic Effect base; RevealPhaseEndEffect and SurprisePhaseStartEffect close it over
 * record types.
 */
namespace BravoNor.Engine.Effects {
    public abstract class PhaseEffect<T> : Effect { }
}
