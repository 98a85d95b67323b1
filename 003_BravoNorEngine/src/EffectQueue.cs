/*
 * EffectQueue derives from EffectCollection and adds no members of its own.
 */
namespace BravoNor.Engine {
    public class EffectQueue : EffectCollection { }
}
