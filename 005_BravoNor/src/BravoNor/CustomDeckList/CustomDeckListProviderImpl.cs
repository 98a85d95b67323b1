/*
 * Keeps the per-hero custom deck lists in memory, loaded lazily from LocalCustomDeckListPersister
 * on first use, and writes the whole collection back after every change. Decks are matched by
 * DeckFileName, and incoming DeckData is turned into stored lists by CustomDeckListConverter.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;

namespace BravoNor.CustomDeckList
{
    public class CustomDeckListProviderImpl : CustomDeckListProvider
    {
        [Inject]
        public LocalCustomDeckListPersister LocalCustomDeckListPersister { private get; set; }

        [Inject]
        public CustomDeckListConverter CustomDeckListConverter { private get; set; }

        /// <summary>
        /// Null until the first call that needs it; every public method loads or creates it before
        /// use.
        /// </summary>
        private CustomDeckListCollection HeroDeckLists;

        /// <summary>
        /// For a hero with stored decks this returns the cached list itself, so a caller's changes
        /// alter the cached state. Otherwise it returns a new empty list that is not stored.
        /// </summary>
        public List<Engine.Data.CustomDeckList> GetDeckListsForHero(string heroId)
        {
            return GetOrLoadHeroDecks(heroId);
        }

        public void PersistDeck(string heroId, DeckData deck, string name, string fileName, string themeName)
        {
            // A deck without a name is dropped without saving.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            List<Engine.Data.CustomDeckList> list = GetOrLoadHeroDecks(heroId);
            int i = 0;
            // Linear search for an existing deck with the same file name; i equals list.Count when
            // none matches.
            for (; i < list.Count; i++)
            {
                if (list[i].DeckFileName == fileName)
                {
                    break;
                }
            }

            // A match is replaced in place, keeping its position; a new file name is appended.
            if (i < list.Count)
            {
                list[i] = CustomDeckListConverter.ConvertToDeckList(deck, name, fileName, themeName);
            }
            else
            {
                list.Add(CustomDeckListConverter.ConvertToDeckList(deck, name, fileName, themeName));
            }

            // This store is needed for heroes with no decks yet, whose list came from
            // GetOrLoadHeroDecks as a new list outside the dictionary.
            HeroDeckLists.CustomDecks[heroId] = list;

            LocalCustomDeckListPersister.Write(HeroDeckLists);
        }

        public void ClearDeckAndPersist(string deckFileName)
        {
            if (HeroDeckLists == null) HeroDeckLists = LocalCustomDeckListPersister.LoadOrCreate();
            // Removes only the first match across all heroes.
            FindAndRemove(deckFileName);
            LocalCustomDeckListPersister.Write(HeroDeckLists);
        }

        public void ClearAllDecksAndPersist()
        {
            if (HeroDeckLists == null) HeroDeckLists = LocalCustomDeckListPersister.LoadOrCreate();
            HeroDeckLists.CustomDecks.Clear();
            LocalCustomDeckListPersister.Write(HeroDeckLists);
        }

        /// <summary>
        /// Returning right after Remove means the enumeration never continues over the changed
        /// list.
        /// </summary>
        private void FindAndRemove(string deckFileName)
        {
            foreach(var keyValuePair in HeroDeckLists.CustomDecks)
            {
                foreach(var deckList in keyValuePair.Value)
                {
                    if(deckList.DeckFileName == deckFileName)
                    {
                        keyValuePair.Value.Remove(deckList);
                        return;
                    }
                }
            }
        }

        private List<Engine.Data.CustomDeckList> GetOrLoadHeroDecks(string heroId)
        {
            if (HeroDeckLists == null)
                HeroDeckLists = LocalCustomDeckListPersister.LoadOrCreate();

            return HeroDeckLists.CustomDecks.ContainsKey(heroId) ? HeroDeckLists.CustomDecks[heroId] : new List<Engine.Data.CustomDeckList>();
        }
    }
}
