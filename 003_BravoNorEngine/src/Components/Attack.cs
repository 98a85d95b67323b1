/*
 * Attack derives from Component and adds no members of its own.
 */
namespace BravoNor.Engine.Components {
    public class Attack : Component { }
}
