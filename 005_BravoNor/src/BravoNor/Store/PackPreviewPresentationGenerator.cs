/*
 * Builds a pack preview by walking every slot of each requested pack and gathering every hero and
 * card that any of the slot's groups could yield. It then drops cards that are not eligible as
 * rewards for the local player, and heroes the player already owns. A slot left with exactly one
 * item counts as guaranteed, and its items are summed into one group; other slots only mark their
 * items as possible. Possible heroes get one group, possible cards are split by rarity into groups
 * from R4 down to R1, and cards from the "Silver" set get a final group. Pack data must be loaded
 * into PackDataModel before GeneratePresentation is called.
 */
using System;
using System.Collections.Generic;
using EngineLib;
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Inventory;
using ValidationAndParsing;

namespace BravoNor.Store
{
    public class PackPreviewPresentationGenerator
    {
        /// <summary>
        /// These are localization keys used as group header labels; the generator passes keys, not
        /// display text.
        /// </summary>
        public const string GUARANTEED_LOCKEY = "GUARANTEED";
        public const string HEROES_LOCKEY = "COLLECTION_HEROES";
        public const string SILVER_LOCKEY = "CRAFTING_COMMON_CARD_BAR";
        public const string R1_LOCKEY = "CRAFTING_UNCOMMON_CARD_BAR";
        public const string R2_LOCKEY = "CRAFTING_RARE_CARD_BAR";
        public const string R3_LOCKEY = "CRAFTING_SUPER_RARE_CARD_BAR";
        public const string R4_LOCKEY = "CRAFTING_LEGENDARY_CARD_BAR";
        /// <summary>
        /// Injected dependencies. The setters are public, so the test controller can assign them
        /// directly.
        /// </summary>
        [Inject] public PackDataModel PackDataModel { private get; set; }
        [Inject] public CardDataProvider CardDataProvider { private get; set; }
        [Inject] public ICardDataProvider ICardDataProvider { private get; set; }
        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        public PackPreviewPresentation GeneratePresentation(List<string> packIds)
        {
            // Fails fast instead of returning an empty presentation when no pack data has been
            // loaded.
            var packDataCollection = PackDataModel.GetPackDataCollection();
            if (packDataCollection == null)
            {
                throw new Exception("PackDataModel has not been populated!");
            }

            var guaranteedContents = new HeroesAndOrCards();
            var mightContain = new HeroesAndOrCards();

            // Duplicate pack IDs are processed again, so a guaranteed item from a pack listed
            // twice is counted twice.
            foreach (var packId in packIds)
            {
                var packDefinition = packDataCollection.Lookup(packId);
                if (packDefinition == null)
                {
                    throw new Exception("Could not find pack with ID " + packId);
                }
                foreach (var packDefinitionSlot in packDefinition.Slots)
                {
                    // A fresh instance per slot, so the guaranteed test below judges each slot on
                    // its own.
                    var possibleContentsInSlot = new HeroesAndOrCards();
                    foreach (var definitionGroupWithChance in packDefinitionSlot.GroupsWithChance)
                    {
                        // Every group is included whatever its chance, because the preview shows
                        // anything that could appear.
                        AddAllPossibleContentsForGroup(definitionGroupWithChance.Group, possibleContentsInSlot);
                    }
                    // Filtering happens before the guaranteed test. So a slot offering one new
                    // hero and one owned hero is left with one item and becomes guaranteed.
                    ConstrainContentsGivenPlayerInventory(possibleContentsInSlot);
                    if (ContainsSingleGuaranteedReward(possibleContentsInSlot))
                    {
                        // Increment sums counts: two slots that each guarantee card 7 yield {7:
                        // 2}.
                        guaranteedContents.Increment(possibleContentsInSlot);
                    }
                    else
                    {
                        // Include keeps only presence. Slots left with zero items also land here
                        // and add nothing.
                        mightContain.Include(possibleContentsInSlot);
                    }
                }
            }

            var presentation = new PackPreviewPresentation();
            // The guaranteed group is added first and uses the centre header; it is the only group
            // with GuaranteedGroup set.
            if (!guaranteedContents.Empty())
            {
                presentation.Groups.Add(new PackPreviewPresentation.PreviewGroup
                {
                    CenterHeaderLabel = GUARANTEED_LOCKEY,
                    Contents = guaranteedContents,
                    GuaranteedGroup = true
                });
            }
            if (mightContain.HeroIds.Count > 0)
            {
                var heroContents = new HeroesAndOrCards();
                // Only the hero IDs are copied. The cards in mightContain are presented through
                // the rarity and silver groups below.
                heroContents.HeroIds.UnionWith(mightContain.HeroIds);
                presentation.Groups.Add(new PackPreviewPresentation.PreviewGroup
                {
                    LeftHeaderLabel = HEROES_LOCKEY,
                    Contents = heroContents
                });
            }

            if (mightContain.CardIds.Count > 0)
            {
                // Silver-set cards are skipped here and collected separately, so no card appears
                // in both a rarity group and the silver group.
                var rarityToCardIdSets = GenerateRarityToCardIdSets(mightContain.CardIds);
                // The order of these calls sets the on-screen group order, highest rarity first. A
                // rarity with no cards adds no group.
                CreatePresentationGroupForRarity(rarityToCardIdSets, RarityValue.R4, presentation);
                CreatePresentationGroupForRarity(rarityToCardIdSets, RarityValue.R3, presentation);
                CreatePresentationGroupForRarity(rarityToCardIdSets, RarityValue.R2, presentation);
                CreatePresentationGroupForRarity(rarityToCardIdSets, RarityValue.R1, presentation);

                var silverSet = GenerateSilverSet(mightContain.CardIds);
                if (silverSet.Count > 0)
                {
                    // Copies the map, so the presentation does not share the dictionary built
                    // here.
                    var heroesAndCards = new HeroesAndOrCards { CardIds = new Dictionary<int, int>(silverSet) };
                    presentation.Groups.Add(new PackPreviewPresentation.PreviewGroup
                    {
                        LeftHeaderLabel = SILVER_LOCKEY,
                        Contents = heroesAndCards
                    });
                }
            }
            return presentation;
        }

        /// <summary>
        /// Adds a group for the given rarity only when that rarity has at least one non-silver
        /// card.
        /// </summary>
        private static void CreatePresentationGroupForRarity(
            Dictionary<RarityValue, Dictionary<int, int>> rarityGroups, RarityValue rarity,
            PackPreviewPresentation packPreviewPresentation)
        {
            if (rarityGroups.ContainsKey(rarity))
            {
                var cardIdSet = rarityGroups[rarity];
                var heroesAndCards = new HeroesAndOrCards();
                heroesAndCards.CardIds = new Dictionary<int, int>(cardIdSet);
                packPreviewPresentation.Groups.Add(new PackPreviewPresentation.PreviewGroup
                {
                    LeftHeaderLabel = GetLocKeyForRarity(rarity),
                    Contents = heroesAndCards
                });
            }
        }

        private static string GetLocKeyForRarity(RarityValue rarityValue)
        {
            switch (rarityValue)
            {
                case RarityValue.R1:
                    return R1_LOCKEY;
                case RarityValue.R2:
                    return R2_LOCKEY;
                case RarityValue.R3:
                    return R3_LOCKEY;
                case RarityValue.R4:
                    return R4_LOCKEY;
                default:
                    // Only R1 to R4 map to header keys; any other rarity throws.
                    throw new ArgumentOutOfRangeException("rarityValue", rarityValue, null);
            }
        }

        /// <summary>
        /// Unions heroes and counts card IDs across a slot's groups. So a single guaranteed card
        /// listed in two groups of one slot is added with a count of 2, while for non-guaranteed
        /// slots Include reduces it to presence.
        /// </summary>
        private void AddAllPossibleContentsForGroup(PackDefinitionGroup definitionGroup, HeroesAndOrCards heroesAndCards)
        {
            foreach (var heroId in definitionGroup.Heroes)
            {
                heroesAndCards.HeroIds.Add(heroId);
            }

            foreach (var stringCardId in definitionGroup.Cards)
            {
                // Card IDs arrive as strings and must parse as integers; a non-numeric ID makes
                // int.Parse throw FormatException.
                var cardId = int.Parse(stringCardId);

                if (heroesAndCards.CardIds.ContainsKey(cardId))
                {
                    heroesAndCards.CardIds[cardId]++;
                }
                else
                {
                    heroesAndCards.CardIds[cardId] = 1;
                }
            }

        }

        /// <summary>
        /// Groups non-silver cards by the rarity in their card data, keeping each card's count.
        /// Card data is looked up for every key.
        /// </summary>
        private Dictionary<RarityValue, Dictionary<int, int>> GenerateRarityToCardIdSets(Dictionary<int, int> cardSet)
        {
            var rarityToCardIdSets = new Dictionary<RarityValue, Dictionary<int, int>>();

            foreach (var kvp in cardSet)
            {
                var record = CardDataProvider.GetCardData(kvp.Key);

                if (IsSilverSetCard(record))
                {
                    continue;
                }

                // The card data's rarity value is cast straight to RarityValue.
                var rarity = (RarityValue) record.Rarity;
                Dictionary<int, int> rarityIdSet;
                if (rarityToCardIdSets.ContainsKey(rarity))
                {
                    rarityIdSet = rarityToCardIdSets[rarity];
                }
                else
                {
                    rarityIdSet = rarityToCardIdSets[rarity] = new Dictionary<int, int>();
                }
                rarityIdSet[kvp.Key] = kvp.Value;
            }
            return rarityToCardIdSets;
        }

        /// <summary>
        /// The complement of GenerateRarityToCardIdSets: it keeps only cards whose set is "Silver",
        /// with their counts.
        /// </summary>
        private Dictionary<int, int> GenerateSilverSet(Dictionary<int, int> cardSet)
        {
            var resultingSet = new Dictionary<int, int>();

            foreach (var kvp in cardSet)
            {
                var record = CardDataProvider.GetCardData(kvp.Key);

                if (!IsSilverSetCard(record))
                {
                    continue;
                }

                resultingSet[kvp.Key] = kvp.Value;
            }
            return resultingSet;
        }

        private bool IsSilverSetCard(CardData cardData)
        {
            // An exact, case-sensitive string comparison.
            return cardData.Set == "Silver";
        }

        private void ConstrainContentsGivenPlayerInventory(HeroesAndOrCards heroesAndCards)
        {
            var playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            // The keys are copied first, because removing from a Dictionary while enumerating it
            // would throw.
            var cardIds = new HashSet<int>(heroesAndCards.CardIds.Keys);
            foreach (var cardId in cardIds)
            {
                // PackFactory decides eligibility from the player inventory and card data, given
                // the card ID in string form.
                if (!PackFactory.EligibleAsReward(ICardDataProvider, playerInventory, cardId.ToString()))
                {
                    heroesAndCards.CardIds.Remove(cardId);
                }
            }
            var heroIds = new HashSet<string>(heroesAndCards.HeroIds);
            foreach (var heroId in heroIds)
            {
                // A hero is dropped when it already appears in the player's hero inventory.
                if (playerInventory.Heroes.ContainsKey(heroId))
                {
                    heroesAndCards.HeroIds.Remove(heroId);
                }
            }
        }

        private bool ContainsSingleGuaranteedReward(HeroesAndOrCards contents)
        {
            // Heroes and cards are counted together, so one hero plus one card is not a single
            // reward. Only distinct IDs matter here, not copy counts.
            var count = contents.CardIds.Count + contents.HeroIds.Count;
            return count == 1;
        }

    }
}
