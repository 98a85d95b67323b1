/*
 * Component subtype MarkedForDeath; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class MarkedForDeath : Component { }
}
