/*
 * Component subtype BoardAbility; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class BoardAbility : Component { }
}
