/*
 * Component subtype Aquatic; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class Aquatic : Component { }
}
