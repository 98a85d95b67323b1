/*
 * PrimarySuperpower derives from Component directly, not from Superpower, with no members.
 */
namespace BravoNor.Engine.Components {
    public class PrimarySuperpower : Component { }
}
