/*
 * Declares LaneWithoutFighterForPlayerQuery, an EntityQuery subclass with no members.
 */
namespace BravoNor.Engine.Queries {
    public class LaneWithoutFighterForPlayerQuery : EntityQuery { }
}
