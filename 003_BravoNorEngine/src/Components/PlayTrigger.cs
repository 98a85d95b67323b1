/*
 * PlayTrigger is a member-less class deriving directly from Component.
 */
namespace BravoNor.Engine.Components {
    public class PlayTrigger : Component { }
}
