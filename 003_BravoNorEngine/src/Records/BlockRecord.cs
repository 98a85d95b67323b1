namespace BravoNor.Engine.Records {
    /// <summary>
    /// A block made against an entity: TargetId is the entity blocked.
    /// </summary>
    public class BlockRecord : EffectRecord {
        public int TargetId;
    }
}
