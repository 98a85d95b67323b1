/*
 * DeadlyDamage is a separate member-less Component subclass, not derived from Deadly.
 */
namespace BravoNor.Engine.Components {
    public class DeadlyDamage : Component { }
}
