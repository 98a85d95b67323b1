/*
 * Interface whose one method, Convert, turns an entity id into a string.
 */
namespace BravoNor.Engine {
    public interface EntityStringFormatter {
        string Convert(int entityId);
    }
}
