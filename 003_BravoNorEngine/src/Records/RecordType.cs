/*
 * Enum with two record kinds, ExtraAttack and FrenzyAttack; EffectRecord holds one.
 */
namespace BravoNor.Engine.Records {
    public enum RecordType {
        ExtraAttack,
        FrenzyAttack
    }
}
