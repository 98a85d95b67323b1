/*
 * Declares Superpower, a Component subclass with no fields or methods.
 */
namespace BravoNor.Engine.Components {
    public class Superpower : Component { }
}
