/*
 * Declares EffectSourceQuery, an EntityQuery subclass with no members of its own.
 */
namespace BravoNor.Engine.Queries {
    public class EffectSourceQuery : EntityQuery { }
}
