using ProtoBuf;

namespace BravoNor.Engine.Dtos {
    /// <summary>
    /// A random sequence's seed and how many numbers were already drawn from it.
    /// </summary>
    [ProtoContract]
    public class RngSeedData {
        [ProtoMember(1)]
        public uint Seed;

        [ProtoMember(2)]
        public int Calls;
    }
}
