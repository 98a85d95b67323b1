/*
 * Declares IsTargetableInFieldOfPlayQuery, an EntityQuery subclass with no members.
 */
namespace BravoNor.Engine.Queries {
    public class IsTargetableInFieldOfPlayQuery : EntityQuery { }
}
