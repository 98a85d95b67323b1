/*
 * Enum with two durations, Permanent and Temporary; several effects below carry one as a field.
 */
namespace BravoNor.Engine.Effects {
    public enum EffectDuration {
        Permanent,
        Temporary
    }
}
