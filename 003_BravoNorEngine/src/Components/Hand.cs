/*
 * Component subtype Hand; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class Hand : Component { }
}
