/*
 * Declares EffectContext as a class with no members of its own.
 */
namespace BravoNor.Engine {
    public class EffectContext { }
}
