/*
 * Member-less Component subclass, separate from CanPlayFighterInSurprisePhase rather than derived
 * from it.
 */
namespace BravoNor.Engine.Components {
    public class CanPlayFighterInSurprisePhaseEffectDescriptor : Component { }
}
