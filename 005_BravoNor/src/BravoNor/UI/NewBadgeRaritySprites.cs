/*
 * Asset holding the badge sprites used by NewBadgeView, with four rarities mapped to R1 through
 * R4.
 */
using System;
using UnityEngine;
using BravoNor.Engine.Components;

namespace BravoNor.UI
{
    public class NewBadgeRaritySprites : ScriptableObject
    {
        public Sprite GenericSprite;
        public Sprite SilverSprite;
        public Sprite R1Sprite;
        public Sprite R2Sprite;
        public Sprite R3Sprite;
        public Sprite R4Sprite;
        
        public Sprite GetSpriteForRarity(RarityValue rarity)
        {
            switch (rarity)
            {
                case RarityValue.Rare: return R1Sprite;
                case RarityValue.Epic: return R2Sprite;
                case RarityValue.Legendary: return R3Sprite;
                case RarityValue.Gold: return R4Sprite;
            }

            // Any rarity outside those four cases throws, so GenericSprite and SilverSprite are
            // never returned here.
            throw new ArgumentOutOfRangeException("rarity", rarity, null);
        }
    }
}
