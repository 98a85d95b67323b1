/*
 * Holds designer-tuned settings for the falling-pack stack animation. There are two parameter
 * sets, one anchored at a small pack count and one at a large pack count, plus a switch to skip
 * the card particle burst. Interp blends the two sets field by field, so settings for any pack
 * count can be derived between those anchors.
 */
using System;
using UnityEngine;

namespace BravoNor.PackOpening
{
    // this is invocation by one of the few annotations that's even slightly useful - any one shot large object should use this. Its easier for designs to fiddle with that way I suppose?
    [Serializable]
    public class PackOpeningFatStacksPresentationConfig
    {
        public bool SkipCardEmission;
        
        [Header("Small Stackz")]
        public int SmallPackCount;

        public FatStacksParameterizedPresentationConfig ParamsForSmallPackCount;

        [Header("Fat Stackz")]
        public int BigPackCount;

        public FatStacksParameterizedPresentationConfig ParamsForBigPackCount;
    }

    [Serializable]
    public class FatStacksParameterizedPresentationConfig
    {
        public float FallTime;

        public float FallStartTimeRange;

        public float LastPackAdditionalDelay;

        public float VerticalSpacePercentage;

        public float RotationVariance;

        public float CardEmissionTime;

        public float BigPackFallDelay;

        /// <summary>
        /// Blends all seven fields with Mathf.Lerp, which clamps alpha to 0..1, so counts beyond
        /// the anchors get the nearer set exactly. For example, FallTime values 1 and 3 give 2 at
        /// alpha 0.5, and give 3 at alpha 1.4.
        /// </summary>
        public static FatStacksParameterizedPresentationConfig Interp(FatStacksParameterizedPresentationConfig a,
            FatStacksParameterizedPresentationConfig b, float alpha)
        {
            var result = new FatStacksParameterizedPresentationConfig
            {
                FallTime = Mathf.Lerp(a.FallTime, b.FallTime, alpha),
                FallStartTimeRange = Mathf.Lerp(a.FallStartTimeRange, b.FallStartTimeRange, alpha),
                VerticalSpacePercentage = Mathf.Lerp(a.VerticalSpacePercentage, b.VerticalSpacePercentage, alpha),
                RotationVariance = Mathf.Lerp(a.RotationVariance, b.RotationVariance, alpha),
                CardEmissionTime = Mathf.Lerp(a.CardEmissionTime, b.CardEmissionTime, alpha),
                LastPackAdditionalDelay = Mathf.Lerp(a.LastPackAdditionalDelay, b.LastPackAdditionalDelay, alpha),
                BigPackFallDelay = Mathf.Lerp(a.BigPackFallDelay, b.BigPackFallDelay, alpha),
            };
            return result;
        }
    }
}
