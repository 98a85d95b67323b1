/*
 * Component subtype ExtraAttackTrigger; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class ExtraAttackTrigger : Component { }
}
