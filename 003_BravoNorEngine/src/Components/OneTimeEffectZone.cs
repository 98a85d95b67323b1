/*
 * Component subtype OneTimeEffectZone; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class OneTimeEffectZone : Component { }
}
