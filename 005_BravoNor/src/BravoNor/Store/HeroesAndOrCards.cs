/*
 * Holds a set of hero IDs and a map from card ID to copy count, which the pack preview code merges
 * in two ways. Increment adds counts together, while Include only records that a card is present.
 * For example, merging {card 5: 2} into {card 5: 1} gives 3 with Increment but leaves 1 with
 * Include. A new card 9 arrives with count 1 from Include, whatever its count in the other
 * instance.
 */
using System.Collections.Generic;
using System.Text;

namespace BravoNor.Store
{
    public class HeroesAndOrCards
    {
        public HashSet<string> HeroIds = new HashSet<string>();
        /// <summary>
        /// Maps card ID to how many copies there are. Keys are unique, so duplicate cards are
        /// expressed as counts above 1.
        /// </summary>
        public Dictionary<int, int> CardIds = new Dictionary<int, int>();

        /// <summary>
        /// Add the other's HeroIds to our HeroIds, add the other's CardIds into our CardIds (summing the amount)
        /// </summary>
        /// <param name="other"></param>
        public void Increment(HeroesAndOrCards other)
        {
            HeroIds.UnionWith(other.HeroIds);

            foreach (var otherCardIdKvp in other.CardIds)
            {
                if (CardIds.ContainsKey(otherCardIdKvp.Key))
                {
                    // The card is already present, so the other's copy count is added to ours.
                    CardIds[otherCardIdKvp.Key] += otherCardIdKvp.Value;
                }
                else
                {
                    CardIds[otherCardIdKvp.Key] = otherCardIdKvp.Value;
                }
            }
        }
        
        /// <summary>
        /// Add the other's HeroIds to our HeroIds, add the other's CardIds to our CardIds only if the ID is not
        /// already in our set.
        /// </summary>
        /// <param name="other"></param>
        public void Include(HeroesAndOrCards other)
        {
            HeroIds.UnionWith(other.HeroIds);

            foreach (var otherCardIdKvp in other.CardIds)
            {
                // Cards already present keep their current count. New ones always start at 1,
                // ignoring the other's count.
                if (!CardIds.ContainsKey(otherCardIdKvp.Key))
                {
                    CardIds[otherCardIdKvp.Key] = 1;
                }
            }
            
        }

        public bool Empty()
        {
            // True only when there are no heroes and no card entries. Card entries count here even
            // if their value is zero.
            return HeroIds.Count == 0 && CardIds.Count == 0;
        }

        public override string ToString()
        {
            // An empty section renders as an empty string, so an instance with nothing in it
            // prints "{, }".
            return "{" + GenerateHeroContentsString() + ", " + GenerateCardContentsString() + "}";
        }

        private string GenerateCardContentsString()
        {
            if (CardIds.Count == 0)
            {
                return string.Empty;
            }
            var builder = new StringBuilder();
            builder.Append("Cards: ");
            foreach (var cardCountKvp in CardIds)
            {
                // Each KeyValuePair prints as "[id, count]". Every entry, including the last, is
                // followed by ", ".
                builder.AppendFormat("{0}, ", cardCountKvp);
            }
            return builder.ToString();
        }

        private string GenerateHeroContentsString()
        {
            if (HeroIds.Count == 0)
            {
                return string.Empty;
            }
            var builder = new StringBuilder();
            builder.Append("Heroes: ");
            foreach (var heroString in HeroIds)
            {
                builder.AppendFormat("{0}, ", heroString);
            }
            return builder.ToString();
        }
    }
}
