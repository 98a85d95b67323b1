/*
 * Builds, for the player's faction, a list of translated card names paired with card Guids, sorted
 * by name, and caches it for Plant and Zombie. Each later pick moves the chosen card to the front,
 * so the cached list keeps the most recently used cards first. AddMostRecentlyUsedNextCardPick
 * reads only the cache, so GetMostRecentCardNameAndGuidPairs must already have been called for
 * that faction.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Engine;

namespace BravoNor.Utilities
{
    public class PickNextCardDebugEntrySetSorter
    {
        [Inject]public CardDataProvider CardDataProvider { private get; set; }
        [Inject]public LocalizationMapper LocMapper { private get; set; }
        [Inject]public EntityModel EntityModel { private get; set; }

        /// <summary>
        /// Null until the first build for that faction; after that the same list is returned and
        /// reordered in place.
        /// </summary>
        private List<KeyValuePair<string,int>> MostRecentlyUsedPlantCardNameGuidPairs;
        private List<KeyValuePair<string,int>> MostRecentlyUsedZombieCardNameGuidPairs;

        public List<KeyValuePair<string,int>> GetMostRecentCardNameAndGuidPairs(int playerId)
        {
            List<CardData> allCards = new List<CardData>();
            CardDataProvider.GetAllCards(allCards);

            var faction = GetFactionForPlayer(playerId);
            // Once cached, the list keeps its pick order and is not re-sorted or re-translated.
            if (IsAlreadyCached(faction))
            {
                return GetMostRecentCardNameGuidPairsForFaction(faction);
            }

            // The capacity uses the total card count as an upper bound on one faction's cards.
            List<KeyValuePair<string, int>> namesAndIDPairs = new List<KeyValuePair<string, int>>(allCards.Count);
            foreach (var cardData in allCards)
            {
                if (cardData.Faction == faction)
                {
                    var prefabName = cardData.PrefabName;
                    // The key is the localized display name, so the sort order follows the current
                    // language.
                    var cardName = LocMapper.TranslateString(CardTextConstants.GetName(prefabName));
                    namesAndIDPairs.Add(new KeyValuePair<string, int>(cardName, cardData.Guid));
                }
            }

            // The comparison is ordinal, so names sort by character code; for example "Zebra"
            // comes before "apple" because uppercase codes are lower.
            namesAndIDPairs.Sort(CompareNames);

            // Factions other than Plant and Zombie get a freshly built list that is not cached, so
            // it is rebuilt on every call.
            if (faction == FactionType.Plant)
            {
                MostRecentlyUsedPlantCardNameGuidPairs = namesAndIDPairs;
            }
            else if (faction == FactionType.Zombie)
            {
                MostRecentlyUsedZombieCardNameGuidPairs = namesAndIDPairs;
            }

            return namesAndIDPairs;
        }

        private bool IsAlreadyCached(FactionType faction)
        {
            if (faction == FactionType.Plant && MostRecentlyUsedPlantCardNameGuidPairs != null)
            {
                return true;
            }
            if (faction == FactionType.Zombie && MostRecentlyUsedZombieCardNameGuidPairs != null)
            {
                return true;
            }
            return false;
        }

        public void AddMostRecentlyUsedNextCardPick(int cardGuid, int playerId)
        {
            var namesAndIDPairs = GetMostRecentCardNameGuidPairsForFaction(GetFactionForPlayer(playerId));
            var mostRecentCard = namesAndIDPairs.Find(kvp => kvp.Value == cardGuid);
            namesAndIDPairs.Remove(mostRecentCard);
            // Removing and then inserting at index 0 moves the pick to the front; for example,
            // picking C in [A, B, C] gives [C, A, B].
            namesAndIDPairs.Insert(0,mostRecentCard);
        }

        private FactionType GetFactionForPlayer(int playerId)
        {
            var playerEntity = EntityModel.GetEntityById(playerId);
            FactionType playerFaction = playerEntity.GetFaction();
            return playerFaction;
        }

        private List<KeyValuePair<string,int>> GetMostRecentCardNameGuidPairsForFaction(FactionType faction)
        {
            if (faction == FactionType.Plant)
            {
                return MostRecentlyUsedPlantCardNameGuidPairs;
            }
            if (faction == FactionType.Zombie)
            {
                return MostRecentlyUsedZombieCardNameGuidPairs;
            }
            // Only Plant and Zombie have lists, so any other faction throws.
            throw new ArgumentException("Invalid faction specified: " + faction);
        }

        private static int CompareNames(KeyValuePair<string,int> a, KeyValuePair<string,int> b)
        {
            // Compares names only; the Guid plays no part in the order.
            return String.Compare(a.Key,b.Key,StringComparison.Ordinal);
        }
    }
}
