/*
 * Serializable per-rarity timing and animator trigger settings for the pack-opening presentation.
 * It holds data only.
 */
using System;

namespace BravoNor.UI
{
    [Serializable]
    public class PackOpeningRarityPresentationConfig
    {
        public float HeaderRevealDelay;
        public float HeaderRevealAnimLength;
        public float FirstPresentationDelay;
        public string FirstPresentationAnimTrigger;
        public float FirstPresentationAnimLength;
        public bool SkipExtraCopyPresentation;
        public float ExtraCopyDelay;
        public string ExtraCopyAnimTrigger;
        public float ExtraCopyAnimLength;
    }
}
