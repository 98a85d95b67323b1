/*
 * Component subtype Subtypes; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class Subtypes : Component { }
}
