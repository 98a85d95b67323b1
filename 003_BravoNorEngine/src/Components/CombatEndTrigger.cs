/*
 * Component subtype CombatEndTrigger; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class CombatEndTrigger : Component { }
}
