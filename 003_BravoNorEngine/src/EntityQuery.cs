/*
 * Abstract base that every query class in the Queries namespace derives from.
 */
namespace BravoNor.Engine {
    public abstract class EntityQuery { }
}
