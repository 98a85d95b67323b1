/*
 * Component subtype Zombies; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class Zombies : Component { }
}
