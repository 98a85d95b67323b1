/*
 * Component subtype Frenzy; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class Frenzy : Component { }
}
