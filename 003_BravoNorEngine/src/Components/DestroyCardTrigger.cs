/*
 * Component subtype DestroyCardTrigger; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class DestroyCardTrigger : Component { }
}
