/*
 * Two effect record types that differ only in the RecordType value that each constructor assigns.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Records {
    public class ExtraAttackRecord : EffectRecord {
        public ExtraAttackRecord() {
            RecordType = RecordType.ExtraAttack;
        }
    }

    public class FrenzyAttackRecord : EffectRecord {
        public FrenzyAttackRecord() {
            RecordType = RecordType.FrenzyAttack;
        }
    }
}
