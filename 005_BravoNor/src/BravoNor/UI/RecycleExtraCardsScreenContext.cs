/*
 * Holds the read-only data the recycle screen is opened with: the total count of excess cards,
 * their total spark value, and a map from card id to excess count. All values are set once in the
 * constructor, and the dictionary reference is kept, not copied.
 */
using System.Collections.Generic;

namespace BravoNor.UI
{
  public class RecycleExtraCardsScreenContext
  {
    public RecycleExtraCardsScreenContext(int totalExcessCards, int totalSparks, Dictionary<int, int> excessCardCountsDictionary)
    {
      TotalExcessCards = totalExcessCards;
      TotalSparksValue = totalSparks;
      ExcessCardCountsDictionary = excessCardCountsDictionary;
    }

    public int TotalExcessCards { get; private set; }
    public int TotalSparksValue { get; private set; }

    public Dictionary<int, int> ExcessCardCountsDictionary { get; private set; }
  }
}
