/*
 * Declares WillTriggerOnDeathEffectsQuery, an EntityQuery subclass with no members.
 */
namespace BravoNor.Engine.Queries {
    public class WillTriggerOnDeathEffectsQuery : EntityQuery { }
}
