/*
 * Component subtype TriggerSourceFilter; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class TriggerSourceFilter : Component { }
}
