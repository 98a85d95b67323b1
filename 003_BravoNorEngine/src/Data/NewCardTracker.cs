/*
 * Records, for each pool id and then each card id, whether a card is brand new and how many new
 * copies it has.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Data {
    public class NewCardData {
        public bool IsBrandNew;
        public int NewCopies;
    }

    public class NewCardTracker {
        public Dictionary<string /*pool id*/, Dictionary<int /*card id*/, NewCardData>> NewCardRecords =
            new Dictionary<string, Dictionary<int, NewCardData>>();
    }
}
