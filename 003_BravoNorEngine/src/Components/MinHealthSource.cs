/*
 * MinHealthSource derives from Component and is not related to MinHealth by inheritance.
 */
namespace BravoNor.Engine.Components {
    public class MinHealthSource : Component { }
}
