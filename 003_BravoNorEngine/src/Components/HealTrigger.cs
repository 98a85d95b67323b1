/*
 * Component subtype HealTrigger; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class HealTrigger : Component { }
}
