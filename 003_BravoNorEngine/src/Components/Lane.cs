/*
 * Declares Lane, a Component subclass with no fields or methods.
 */
namespace BravoNor.Engine.Components {
    public class Lane : Component { }
}
