/*
 * Declares SecondaryTargets, deriving from Component directly rather than from Targets.
 */
namespace BravoNor.Engine.Components {
    public class SecondaryTargets : Component { }
}
