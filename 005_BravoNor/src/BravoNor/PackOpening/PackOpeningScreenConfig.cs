using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Engine.Components;

namespace BravoNor.PackOpening
{
    /// <summary>
    /// What the pack-opening screen shows: the packs in opening order, each with its rewards. The
    /// last pack is the big pack that is tapped open. OnComplete, when set, replaces the default
    /// exit once the opening is finished.
    /// </summary>
    public class PackOpeningScreenConfig
    {
        public List<PackAndRewards> Packs = new List<PackAndRewards>();

        public Action OnComplete;

        public class PackAndRewards
        {
            public string PackArtAsset;
            public List<PackRewardDisplay> Rewards = new List<PackRewardDisplay>();
        }

        /// <summary>
        /// One reward: a card (AssetId is its numeric id) or a hero (AssetId is the hero id).
        /// </summary>
        public class PackRewardDisplay
        {
            public PackReward.RewardType Type;
            public string AssetId;
            public RarityValue Rarity;
        }
    }
}
