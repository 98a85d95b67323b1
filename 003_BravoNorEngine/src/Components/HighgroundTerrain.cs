/*
 * HighgroundTerrain derives from Component directly, not from Terrain, and declares no members.
 */
namespace BravoNor.Engine.Components {
    public class HighgroundTerrain : Component { }
}
