/*
 * ScriptableObject holding a list of hero ids; ToHeroList and ToJsonObject both return that same
 * list object.
 */
using System.Collections.Generic;

namespace BravoNor.Game
{
    public class HeroListAsset : UnityEngine.ScriptableObject, BravoNor.Common.JsonEnabledAssetProcessor, HeroListDataConverter
    {
        public const string DEFAULT_ASSET_NAME = "HeroList";

        public List<string> HeroIds;

        public List<string> ToHeroList()
        {
            return HeroIds;
        }

        public object ToJsonObject()
        {
            return ToHeroList();
        }
    }
}
