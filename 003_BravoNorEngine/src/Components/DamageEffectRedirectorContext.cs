/*
 * DamageEffectRedirectorContext is a member-less class deriving directly from Component, not from
 * DamageEffectRedirector.
 */
namespace BravoNor.Engine.Components {
    public class DamageEffectRedirectorContext : Component { }
}
