/*
 * Component holding pack-opening summary settings: the audio trigger played when the summary is
 * shown, the hero presentation config, and a list of per-rarity presentation configs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.UI
{
    public class PackOpeningSummaryPresentationConfig : MonoBehaviour
    {
        public string SummaryShownAudioTrigger;
        public PackOpeningRarityPresentationConfig HeroPresentationConfig;
        public List<PackOpeningRarityPresentationConfig> RarityPresentationConfigs = new List<PackOpeningRarityPresentationConfig>();
    }
}
