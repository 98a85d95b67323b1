/*
 * Component subtype DrawConfig; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class DrawConfig : Component { }
}
