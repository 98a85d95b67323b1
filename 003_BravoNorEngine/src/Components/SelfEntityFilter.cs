/*
 * SelfEntityFilter derives from Component directly, not from EntityFilter, and adds nothing.
 */
namespace BravoNor.Engine.Components {
    public class SelfEntityFilter : Component { }
}
