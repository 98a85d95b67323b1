/*
 * Maps each rarity value to a sort rank, from R0 at 0 up through R4 at 4, with Event at 5; R0 is
 * reported as the lowest.
 */
using BravoNor.Engine.Components;
using System;

namespace BravoNor.Engine.Utilities {
    public static class RarityUtils {
        public static RarityValue GetLowestSortedRarity() {
            return RarityValue.R0;
        }

        public static int GetSortingOrder(RarityValue rarity) {
            switch (rarity) {
                case RarityValue.R0:
                    return 0;
                case RarityValue.R1:
                    return 1;
                case RarityValue.R2:
                    return 2;
                case RarityValue.R3:
                    return 3;
                case RarityValue.R4:
                    return 4;
                case RarityValue.Event:
                    return 5;
                // Any rarity not listed above, such as an integer cast to the enum, throws instead
                // of getting a rank.
                default:
                    throw new Exception("Unknown RarityValue " + rarity);
            }
        }
    }
}
