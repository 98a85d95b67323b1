/*
 * Component subtype Deck; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class Deck : Component { }
}
