namespace BravoNor.Engine.Utilities {
    /// <summary>
    /// Mersenne Twister (MT19937) random numbers. Two generators set from the same seed and call
    /// count continue with the same numbers.
    /// </summary>
    public class MtRandom {
        const int N = 624;
        const int M = 397;
        readonly uint[] state = new uint[N];
        int index;

        public MtRandom() {
            SetFromSeedAndCallCount(5489, 0);
        }

        /// <summary>
        /// Seeds the generator, then draws and drops calls numbers.
        /// </summary>
        public void SetFromSeedAndCallCount(uint seed, int calls) {
            state[0] = seed;
            for (int i = 1; i < N; i++) {
                state[i] = 1812433253u * (state[i - 1] ^ (state[i - 1] >> 30)) + (uint)i;
            }
            index = N;
            for (int i = 0; i < calls; i++) {
                NextUInt();
            }
        }

        public uint NextUInt() {
            if (index >= N) {
                for (int i = 0; i < N; i++) {
                    uint y = (state[i] & 0x80000000u) | (state[(i + 1) % N] & 0x7fffffffu);
                    state[i] = state[(i + M) % N] ^ (y >> 1) ^ ((y & 1u) != 0 ? 0x9908b0dfu : 0u);
                }
                index = 0;
            }
            uint x = state[index++];
            x ^= x >> 11;
            x ^= (x << 7) & 0x9d2c5680u;
            x ^= (x << 15) & 0xefc60000u;
            return x ^ (x >> 18);
        }
    }
}
