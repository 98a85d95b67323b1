/*
 * Works out totals from the excess-card counts and opens the recycle prompt as an overlay screen.
 * Execute gets the per-card excess counts, sums the copies and their spark value, and fills the
 * injected screen with its prefab path, name, context and config (hidden HUD, fade, busy presence)
 * before loading it asynchronously.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Crafting;
using BravoNor.Core.Utilities;
using BravoNor.Social;
using strange.extensions.command.impl;

namespace BravoNor.UI
{
  public class ShowRecycleExtraCardsScreenCommand : Command
  {
    [Inject]
    public ScreenLoader ScreenLoader { private get; set; }

    [Inject]
    public PrefabListLoadableScreenWithContext Screen { private get; set; }

    [Inject]
    public ExcessCardsDataProvider ExcessCardsDataProvider { private get; set; }

    [Inject]
    public CardDataProvider CardDataProvider { private get; set; }

    public override void Execute()
    {
      Dictionary<int, int> excessCardCountsDict = ExcessCardsDataProvider.GetExcessCardCounts();
      int totalExcessCards = GetTotalExcessCards(excessCardCountsDict);
      int totalSparks = GetTotalSparkValueOfExcessCards(excessCardCountsDict);

      // Appended to the injected screen's list of prefab paths.
      Screen.PrefabPaths.Add("Prefabs/UI/RecycleExtraCardsScreen");
      Screen.Name = "RecycleExtraCardsPrompt";
      Screen.Context = new RecycleExtraCardsScreenContext(totalExcessCards, totalSparks, excessCardCountsDict);
      Screen.ScreenConfig = new ScreenConfig
      {
        HudConfig = TopHudConfig.HiddenConfig,
        UseFade = true,
        Presence = HeroesPresenceKey.Busy
      };

      ScreenLoader.OverlayScreenAsync(Screen);
    }

    private int GetTotalExcessCards(Dictionary<int, int> excessCardsDictionary)
    {
      int totalExcessCards = 0;
      foreach (KeyValuePair<int, int> excessCardInfoKVP in excessCardsDictionary)
      {
        // Sums the counts over all card ids, so {10: 2, 11: 3} gives 5; an empty map gives 0.
        totalExcessCards += excessCardInfoKVP.Value;
      }

      return totalExcessCards;
    }

    private int GetTotalSparkValueOfExcessCards(Dictionary<int, int> excessCardsDictionary)
    {
      int totalSparkValue = 0;
      foreach (KeyValuePair<int, int> excessCardInfoKVP in excessCardsDictionary)
      {
        int cardId = excessCardInfoKVP.Key;
        int excessCount = excessCardInfoKVP.Value;

        CardData cardData = CardDataProvider.GetCardData(cardId);
        // Each card's sell value times its excess copies; a card worth 5 sparks with 3 excess
        // copies adds 15.
        totalSparkValue += cardData.CraftingSell * excessCount;
      }

      return totalSparkValue;
    }
  }
}
