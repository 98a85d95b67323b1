/*
 * Component subtype InLimbo; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class InLimbo : Component { }
}
