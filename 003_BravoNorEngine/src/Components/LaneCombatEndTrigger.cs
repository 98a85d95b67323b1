/*
 * LaneCombatEndTrigger derives from Component directly, not from CombatEndTrigger, adding nothing.
 */
namespace BravoNor.Engine.Components {
    public class LaneCombatEndTrigger : Component { }
}
