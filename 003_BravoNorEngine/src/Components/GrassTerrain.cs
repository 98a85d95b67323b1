/*
 * GrassTerrain derives from Component directly, not from Terrain, and adds nothing.
 */
namespace BravoNor.Engine.Components {
    public class GrassTerrain : Component { }
}
