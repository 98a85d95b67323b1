/*
 * Component subtype EffectEntity; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class EffectEntity : Component { }
}
