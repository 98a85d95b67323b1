/*
 * Component subtype LaneCombatHistory; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class LaneCombatHistory : Component { }
}
