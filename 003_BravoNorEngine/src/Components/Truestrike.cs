/*
 * Component subtype Truestrike; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class Truestrike : Component { }
}
