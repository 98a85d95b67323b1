/*
 * Component subtype TargetLaneEntityFilter; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class TargetLaneEntityFilter : Component { }
}
