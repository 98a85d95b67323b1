/*
 * Component subtype TurnStartTrigger; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class TurnStartTrigger : Component { }
}
