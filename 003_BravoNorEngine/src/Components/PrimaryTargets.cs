/*
 * PrimaryTargets is a member-less class deriving directly from Component, not from Targets.
 */
namespace BravoNor.Engine.Components {
    public class PrimaryTargets : Component { }
}
