/*
 * Player inventory held in public fields: Cards maps int keys to ints, Heroes maps string keys to
 * ints, plus packs, event entries and counters.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Data {
    public class PlayerInventory {
        public Dictionary<int, int> Cards;
        public Dictionary<string, int> Heroes;
        public List<UnopenedBoosterPack> UnopenedBoosterPacks;
        public int GemsEarned;
        public int GemsPurchased;
        public int SilverAcquired;
        public int SilverSpent;
        public long InstallDate;
        public string BatchIdentifier;
        public int Sparks;
        public Dictionary<string, EventProgress> Events;
        public int EventPoints;

        /// <summary>The gems the player holds: earned and purchased.</summary>
        public int GetTotalGems() {
            // Sum of the two counters: for example, 40 earned and 10 purchased give 50.
            return GemsEarned + GemsPurchased;
        }
    }
}
