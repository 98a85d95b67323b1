/*
 * Component subtype SuperpowerPool; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class SuperpowerPool : Component { }
}
