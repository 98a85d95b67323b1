/*
 * Declares CompositeAllQuery, deriving from EntityQuery directly, with no members of its own.
 */
namespace BravoNor.Engine.Queries {
    public class CompositeAllQuery : EntityQuery { }
}
