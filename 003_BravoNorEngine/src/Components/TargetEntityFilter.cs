/*
 * TargetEntityFilter derives from Component directly, not from EntityFilter, declaring no members.
 */
namespace BravoNor.Engine.Components {
    public class TargetEntityFilter : Component { }
}
