/*
 * Declares CreateInFront, a Component subclass with no fields or methods.
 */
namespace BravoNor.Engine.Components {
    public class CreateInFront : Component { }
}
