/*
 * Component subtype PrimaryTargetFilter; it inherits nothing from EntityFilter.
 */
namespace BravoNor.Engine.Components {
    public class PrimaryTargetFilter : Component { }
}
