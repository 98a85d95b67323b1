/*
 * Component subtype Plants; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class Plants : Component { }
}
