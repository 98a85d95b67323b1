/*
 * Declares EffectValue as a value-type struct with no fields.
 */
namespace BravoNor.Engine.Effects {
    public struct EffectValue { }
}
