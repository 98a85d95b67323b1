/*
 * Builds localization keys for cards and heroes as plain strings and does not look up any text.
 * CardTextConstants adds a fixed suffix to a card's asset id or picks a type key from card data.
 * HeroTextConstants builds hero name keys and default deck names. CardTextGenerator maps a card id
 * to its asset id through CardGuidFinder and CardDataProvider, then hands off to
 * CardTextConstants.
 */
using BravoNor.Core.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class CardTextConstants
    {
        public const string NAME_POSTFIX = "_name";
        public const string SHORT_DESCRIPTION_POSTFIX = "_shortDesc";
        public const string LONG_DESCRIPTION_POSTFIX = "_longDesc";
        public const string TARGET_HINT_POSTFIX = "_Targeting";
        public const string FLAVOR_TEXT_POSTFIX = "_flavorText";
        public const string SUBTYPE_PREFIX = "subtype_";

        private const string LOCKEY_TYPE_PLANT = "type_plant";
        private const string LOCKEY_TYPE_ZOMBIE = "type_zombie";
        private const string LOCKEY_TYPE_TRICK = "type_trick";
        private const string LOCKEY_TYPE_SUPERPOWER = "type_superpower";

        /// <summary>
        /// Example: asset id "foo" gives "foo_name"; the other card helpers below follow the same
        /// pattern with their own suffix.
        /// </summary>
        public static string GetName(string assetId)
        {
            return assetId + NAME_POSTFIX;
        }

        public static string GetShortDescription(string assetId)
        {
            return assetId + SHORT_DESCRIPTION_POSTFIX;
        }

        public static string GetLongDescription(string assetId)
        {
            return assetId + LONG_DESCRIPTION_POSTFIX;
        }

        public static string GetTargetHint(string assetId)
        {
            return assetId + TARGET_HINT_POSTFIX;
        }

        public static string GetFlavorText(string assetId)
        {
            return assetId + FLAVOR_TEXT_POSTFIX;
        }

        /// <summary>
        /// This one adds a prefix rather than a suffix: "bar" gives "subtype_bar".
        /// </summary>
        public static string GetSubtypeString(string subtypeString)
        {
            return SUBTYPE_PREFIX + subtypeString;
        }

        /// <summary>
        /// IsFighter is checked first, so a fighter is keyed by faction even if IsPower is also
        /// set. Any faction other than Plant gives the zombie key, and a card that is neither a
        /// fighter nor a power gets the trick key.
        /// </summary>
        public static string GetTypeLocKey(CardData cardData)
        {
            if (cardData.IsFighter)
            {
                return cardData.Faction == Engine.FactionType.Plant ? LOCKEY_TYPE_PLANT : LOCKEY_TYPE_ZOMBIE;
            }
            else if (cardData.IsPower)
            {
                return LOCKEY_TYPE_SUPERPOWER;
            }
            else
            {
                return LOCKEY_TYPE_TRICK;
            }
        }
    }

    public class HeroTextConstants
    {
        public const string HERO_PREFIX = "hero_";
        public const string NAME_POSTFIX = "_name";

        /// <summary>
        /// Example: "h" gives "hero_h_name".
        /// </summary>
        public static string GetNameLocKey(string heroId)
        {
            return HERO_PREFIX + heroId + NAME_POSTFIX;
        }

        /// <summary>
        /// The name a hero's automatically built deck is shown under, e.g. "Rose's Team".
        /// </summary>
        public static string GetDefaultDeckName(string heroName)
        {
            return heroName + "'s Team";
        }

        /// <summary>
        /// The file name a hero's automatically built deck is kept under, e.g. "Default_Rose".
        /// </summary>
        public static string GetDefaultDeckFileName(string heroId)
        {
            return "Default_" + heroId;
        }
    }

    public class CardTextGenerator
    {
        [Inject]
        public CardGuidFinder CardGuidFinder { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        /// <summary>
        /// This is the only virtual getter here, so it alone can be overridden.
        /// </summary>
        public virtual string GetName(int cardId)
        {
            var assetId = GetCardAssetId(cardId);
            return CardTextConstants.GetName(assetId);
        }

        public string GetShortDescription(int cardId)
        {
            var assetId = GetCardAssetId(cardId);
            return CardTextConstants.GetShortDescription(assetId);
        }

        public string GetLongDescription(int cardId)
        {
            var assetId = GetCardAssetId(cardId);
            return CardTextConstants.GetLongDescription(assetId);
        }

        public string GetTargetHint(int cardId)
        {
            var assetId = GetCardAssetId(cardId);
            return CardTextConstants.GetTargetHint(assetId);
        }

        /// <summary>
        /// The card id is turned into an asset id through CardGuidFinder, that id is turned into
        /// card data, and the data's PrefabName becomes the key base, so keys follow the prefab
        /// name. Each public getter repeats this whole lookup.
        /// </summary>
        private string GetCardAssetId(int cardId)
        {
            var cardGuid = CardGuidFinder.GetAssetId(cardId);
            var cardData = CardDataProvider.GetCardData(cardGuid);
            var assetId = cardData.PrefabName;
            return assetId;
        }
    }
}
