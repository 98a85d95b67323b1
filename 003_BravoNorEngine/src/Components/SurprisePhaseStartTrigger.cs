/*
 * Component subtype SurprisePhaseStartTrigger; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class SurprisePhaseStartTrigger : Component { }
}
