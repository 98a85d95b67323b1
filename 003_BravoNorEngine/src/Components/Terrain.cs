/*
 * Terrain derives from Component without members; none of the shown terrain classes inherit from
 * it.
 */
namespace BravoNor.Engine.Components {
    public class Terrain : Component { }
}
