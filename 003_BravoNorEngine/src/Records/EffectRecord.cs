/*
 * Record class whose one public field tags it with a RecordType value.
 */
namespace BravoNor.Engine.Records {
    public class EffectRecord {
        public RecordType RecordType;
    }
}
