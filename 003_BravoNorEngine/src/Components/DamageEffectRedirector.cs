/*
 * Component subtype DamageEffectRedirector; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class DamageEffectRedirector : Component { }
}
