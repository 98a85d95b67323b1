/*
 * Component subtype DamageTrigger; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class DamageTrigger : Component { }
}
