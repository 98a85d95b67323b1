/*
 * EntityQuery subclass declaring a nested Direction enum that has no named members.
 */
namespace BravoNor.Engine.Queries {
    public class InAdjacentLaneQuery : EntityQuery {
        public enum Direction {
        }
    }
}
