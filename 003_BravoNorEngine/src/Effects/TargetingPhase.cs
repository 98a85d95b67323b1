/*
 * Declares TargetingPhase as an enum with no named members.
 */
namespace BravoNor.Engine.Effects {
    public enum TargetingPhase {
    }
}
