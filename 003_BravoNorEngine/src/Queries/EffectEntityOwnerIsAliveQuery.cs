/*
 * Declares EffectEntityOwnerIsAliveQuery, an EntityQuery subclass with no members.
 */
namespace BravoNor.Engine.Queries {
    public class EffectEntityOwnerIsAliveQuery : EntityQuery { }
}
