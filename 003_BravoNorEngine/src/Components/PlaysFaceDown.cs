/*
 * Declares PlaysFaceDown, a Component subclass unrelated by inheritance to FaceDown.
 */
namespace BravoNor.Engine.Components {
    public class PlaysFaceDown : Component { }
}
