/*
 * Builds a random pack-opening summary from fake packs set in the inspector and plays it on the
 * summary screen view. Awake parses the card JSON into a card data provider. It then sorts the
 * deck-legal card ids into five rarity buckets and registers each card-face sprite holder in a
 * hard-coded resource loader under an asset path. StartAnim must run after Awake. It turns every
 * fake pack into config entries with randomly picked cards and heroes and wires a summary screen
 * controller with simple test dependencies. It starts the reveal only after that controller has
 * loaded its resources.
 */
using System.Collections.Generic;
using BravoNor.CardFaceSprites;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Core.Serialization;
using BravoNor.DeckEditor;
using BravoNor.Game;
using BravoNor.PackOpening;
using BravoNor.UI;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.UI
{
  public class PackOpeningSummaryTestController : MonoBehaviour
  {
    public PackOpeningSummaryScreenView SummaryScreenView;
    public PackOpeningSummaryPresentationConfig OverridePresentationConfig;
    public List<FancyPackOpeningPack> FakePacks;
    public int MaxFrameRate = 60;

    public TextAsset CardsJson;
    public ResourceListAsset HeroList;

    /// <summary>
    /// Five lists indexed by rarity index. Index 0 holds cards whose set IsRarityZero reports true,
    /// and index n+1 holds cards with Rarity n. Awake fills them and
    /// GeneratePresentationFromFakePacks draws from them.
    /// </summary>
    private List<List<int>> CardIdsByRarity;

    private PackOpeningScreenConfig PackOpeningScreenConfig;
    private ResourceLoader HardCodedResourceLoader;
    private PackOpeningSummaryScreenController PackOpeningScreenController;
    private CardDataProvider CardData;

    [Header("Pack Opening Summary Rigging")]
    public List<CardFaceSpriteHolder> CardFaceSprites = new List<CardFaceSpriteHolder>();

    /// <summary>
    /// The order matters because BuildCardIdsByRarity reads CardData, which must be loaded first.
    /// CardsJson has to be assigned in the inspector, or reading its text throws.
    /// </summary>
    public void Awake()
    {
      CardData = TestCardDataLoader.GimmeCardData(CardsJson.text);
      CardIdsByRarity = BuildCardIdsByRarity(CardData);
      HardCodedResourceLoader = BuildHardCodedResourceLoader();
    }

    public void StartAnim()
    {
      // targetFrameRate is a global Unity setting, so it stays in effect after this rig's
      // animation ends.
      Application.targetFrameRate = MaxFrameRate;
      PackOpeningScreenConfig = GeneratePresentationFromFakePacks();
      PackOpeningScreenController = new PackOpeningSummaryScreenController()
      {
        CardCounts = new CardScreenCardCountHolder(),
        CardDataProvider = CardData,
        GameObjectInstantiator = new SimpleUnityGameObjectInstantiator(),
        ResourceLoader = HardCodedResourceLoader,
        NewCardDataProvider = new TestRigNewCardDataProvider(),
        GenericSoundSignal = new GenericSoundSignal(),
      };

      // The override config is used when it is set; otherwise the view's own presentation config
      // drives the summary.
      PackOpeningScreenController.Setup(SummaryScreenView, OverridePresentationConfig ?? SummaryScreenView.PresentationConfig, PackOpeningScreenConfig);

      // StartRevealPresentation runs only from inside the LoadResources callback, so every
      // resource is loaded before the reveal begins.
      PackOpeningScreenController.LoadResources(() => { PackOpeningScreenController.StartRevealPresentation(OnFatStacksDone); });
    }

    /// <summary>
    /// Passed as the reveal's completion callback; nothing happens when the reveal reports that it
    /// is done.
    /// </summary>
    private void OnFatStacksDone()
    {
    }

    private ResourceLoader BuildHardCodedResourceLoader()
    {
      var hardCodedResourceLoader = new HardCodedResourceLoader(this);
      foreach (var cardFaceSpriteHolder in CardFaceSprites)
      {
        // The path is the fixed folder prefix joined to the holder's object name, so a holder
        // named X is registered as Assets/Ship/Cards/CardFaceHolders/X.
        var cardFaceHolderPath = string.Format("Assets/Ship/Cards/CardFaceHolders/" + cardFaceSpriteHolder.name);
        hardCodedResourceLoader.AddResource(cardFaceHolderPath, cardFaceSpriteHolder);
      }

      return hardCodedResourceLoader;
    }

    private PackOpeningScreenConfig GeneratePresentationFromFakePacks()
    {
      var config = new PackOpeningScreenConfig();
      config.Packs = new List<PackOpeningScreenConfig.PackAndRewards>();

      foreach (var fakePack in FakePacks)
      {
        // Each fake pack adds PackCount separate packs, each with its own random picks; PackCount
        // 3 gives three packs.
        for (int i = 0; i < fakePack.PackCount; i++)
        {
          var pack = new PackOpeningScreenConfig.PackAndRewards();
          pack.PackArtAsset = fakePack.PackArt.name;
          pack.Rewards = new List<PackOpeningScreenConfig.PackRewardDisplay>();
          // CardCountsByRarity uses the same indices as CardIdsByRarity; [2, 1] gives two cards
          // from bucket 0 and one from bucket 1. Only indices 0 to 4 exist, and each bucket it
          // draws from needs at least one card.
          for (int rarityIdx = 0; rarityIdx < fakePack.CardCountsByRarity.Count; rarityIdx++)
          {
            var cardCount = fakePack.CardCountsByRarity[rarityIdx];
            for (int j = 0; j < cardCount; j++)
            {
              var cardReward = new PackOpeningScreenConfig.PackRewardDisplay();
              cardReward.Rarity = ConvertRarityIndexToRarityValue(rarityIdx);
              cardReward.Type = BravoNor.Common.PackReward.RewardType.Card;
              var cardIdsFromRarity = CardIdsByRarity[rarityIdx];
              // The integer Random.Range excludes its upper bound, so the index falls in 0 to
              // Count-1, and the same card can be picked more than once.
              var cardId = cardIdsFromRarity[Random.Range(0, cardIdsFromRarity.Count)];
              cardReward.AssetId = cardId.ToString();
              pack.Rewards.Add(cardReward);
            }
          }

          for (int j = 0; j < fakePack.HeroCount; j++)
          {
            var heroReward = new PackOpeningScreenConfig.PackRewardDisplay();
            // Heroes are always LEGENDARY, and the asset id is a random entry from
            // HeroList.ResourceNames.
            heroReward.Rarity = Engine.Components.RarityValue.LEGENDARY;
            heroReward.Type = PackReward.RewardType.Hero;
            var heroId = HeroList.ResourceNames[Random.Range(0, HeroList.ResourceNames.Count)];
            heroReward.AssetId = heroId;
            pack.Rewards.Add(heroReward);
          }

          config.Packs.Add(pack);
        }
      }

      return config;
    }

    /// <summary>
    /// Reverses the +1 shift in BuildCardIdsByRarity. Index 0 maps to COMMON and index n maps to
    /// enum value n-1, so a card with Rarity 2, stored at index 3, comes back as (RarityValue)2.
    /// </summary>
    private Engine.Components.RarityValue ConvertRarityIndexToRarityValue(int rarityIdx)
    {
      if (rarityIdx == 0)
      {
        return Engine.Components.RarityValue.COMMON;
      }

      return (Engine.Components.RarityValue)(rarityIdx - 1);
    }

    private static List<List<int>> BuildCardIdsByRarity(CardDataProvider cardDatas)
    {
      // The bucket count is fixed at five, so card Rarity must stay in 0 to 3 for Rarity + 1 to be
      // a valid index.
      var cardIdsByRarity = new List<List<int>>(5);
      for (int i = 0; i < 5; i++)
      {
        cardIdsByRarity.Add(new List<int>());
      }

      var cardIds = new List<int>();
      cardDatas.GetAllCardIds(cardIds);
      foreach (var cardId in cardIds)
      {
        var cardData = cardDatas.GetCardData(cardId);
        // Cards not allowed in any deck are skipped, so fake packs only ever show deck-legal
        // cards.
        if (!BravoNor.Core.DeckEditor.DeckEditorUtils.IsCardAllowedInAnyDeck(cardData))
        {
          continue;
        }

        int rarityIdx = BravoNor.Core.Utilities.CardData.IsRarityZero(cardData.Set) ? 0 : cardData.Rarity + 1;
        cardIdsByRarity[rarityIdx].Add(cardId);
      }

      return cardIdsByRarity;
    }
  }

  public static class TestCardDataLoader
  {
    public const string CARD_LIST_PATH = "DataAssets/Cards/cards";

    /// <summary>
    /// The mapper is filled as a side effect of LoadAndMapAllCards and is then returned as the
    /// provider itself.
    /// </summary>
    public static CardDataProvider GimmeCardData(string cardsJson)
    {
      var dataMapper = new CardDataMapper();
      var dataLoader = new CardDataLoaderAndMapper(JsonWrapper.GetInstance(), dataMapper, CardDataCopier.GetInstance());
      dataLoader.LoadAndMapAllCards(cardsJson);

      return dataMapper;
    }
  }
}
