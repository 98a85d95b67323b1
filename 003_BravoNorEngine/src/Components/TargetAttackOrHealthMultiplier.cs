/*
 * Declares TargetAttackOrHealthMultiplier, a Component subclass unrelated by inheritance to the
 * other multipliers.
 */
namespace BravoNor.Engine.Components {
    public class TargetAttackOrHealthMultiplier : Component { }
}
