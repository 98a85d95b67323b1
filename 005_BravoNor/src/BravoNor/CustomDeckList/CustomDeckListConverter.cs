/*
 * Converts between the stored CustomDeckList form and in-game DeckData by splitting or merging
 * card ids according to each card's IsPower flag.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;

namespace BravoNor.CustomDeckList
{
    public class CustomDeckListConverter
    {
        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        /// <summary>
        /// Cards with IsPower go to the superpower pool and the rest go to the main deck, keeping
        /// list order within each. For example, ids [5 (power), 7, 9] give main [7, 9] and pool
        /// [5]. File and theme names are not carried over.
        /// </summary>
        public DeckData ConvertToDeckData(Engine.Data.CustomDeckList deckList)
        {
            DeckData deckData = new DeckData();
            deckData.DeckName = deckList.DeckName;

            foreach (int id in deckList.Cards)
            {
                CardData cardData = CardDataProvider.GetCardData(id);
                if (cardData.IsPower)
                {
                    deckData.SuperpowerPoolCardIds.Add(id);
                }
                else
                {
                    deckData.MainDeckCardIds.Add(id);
                }
            }
            return deckData;
        }

        /// <summary>
        /// Main-deck ids are written before pool ids, so the example above comes back as [7, 9, 5].
        /// </summary>
        public Engine.Data.CustomDeckList ConvertToDeckList(DeckData deckData, string deckName, string deckFileName, string themeName)
        {
            Engine.Data.CustomDeckList deckList = new Engine.Data.CustomDeckList();
            deckList.DeckName = deckName;
            deckList.DeckFileName = deckFileName;
            deckList.ThemeName = themeName;
            deckList.Cards.AddRange(deckData.MainDeckCardIds);
            deckList.Cards.AddRange(deckData.SuperpowerPoolCardIds);
            return deckList;
        }
    }
}
