/*
 * Component subtype SelfLaneEntityFilter; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class SelfLaneEntityFilter : Component { }
}
