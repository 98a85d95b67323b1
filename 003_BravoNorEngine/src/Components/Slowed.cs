/*
 * Component subtype Slowed; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class Slowed : Component { }
}
