/*
 * Component subtype Mulligan; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class Mulligan : Component { }
}
