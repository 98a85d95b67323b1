/*
 * Serializable settings for the hero select screen. HeroSelectViewParameters gives one hero's
 * avatar placement, which HeroSelectScreenHeroView applies as a uniform scale, a local x/y offset
 * from Scootch and, when ShowPowered is set, its primary power. HeroSelectScreenViewSettings holds
 * layout values and the list of these entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.HeroSelect
{
    [Serializable]
    public class HeroSelectViewParameters
    {
        public string HeroId;
        public Vector2 Scootch;
        public float Scale;
        public bool ShowPowered;
    }

    [Serializable]
    public class HeroSelectScreenViewSettings
    {
        public Sprite BackgroundSprite;
        public Sprite TeamBackgroundSprite;
        public float HeroPadding;
        public float HeroYOffset;
        public float HeroScale;
		public float CardBaseHorizontalOffset;
        public float CardBaseVerticalOffset;
        public float CardScale;
        public int CardRows;
        public float PowerBaseOffset;
        public float PowerScale;
        public float SignaturePowerScale;
        public GameObject ArtOverlay;
        public List<HeroSelectViewParameters> HeroList;
    }

}
