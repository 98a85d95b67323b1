/*
 * Component subtype SuperBlockCard; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class SuperBlockCard : Component { }
}
