/*
 * Shows or hides a "new" badge. Each Show overload stores a count and/or a rarity, activates the
 * object, and then sets the sprite and label from the serialized flags. ShowRaritySpecificBadge
 * chooses between a rarity sprite and the generic one. ShowCount chooses between a counter text
 * and the default localized key.
 */
using UnityEngine;
using UnityEngine.UI;
using BravoNor.Engine.Components;
using BravoNor.Utilities;

namespace BravoNor.UI
{
    public class NewBadgeView : MonoBehaviour
    {
        public const string NEW_MARKER_DEFAULT_KEY = "NEW_CONTENT";
        
        public NewBadgeRaritySprites NewBadgeSprites;
        public string CounterFormatString;
        public bool ShowRaritySpecificBadge = false;
        public bool ShowCount = false;
        
        public Image NewBadgeImage;
        public LocalizedTextSetter NewBadgeNewLabel;
        
        /// <summary>
        /// These values persist between calls, so a plain Show() reuses the last count and rarity,
        /// or their defaults if none were ever set.
        /// </summary>
        private int SetCount;
        private RarityValue SetRarity;

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Show()
        {
            gameObject.SetActive(true);
            SetVisibilityFromSettings();
        }

        public void Show(int count)
        {
            SetCount = count;
            Show();
        }

        public void Show(RarityValue rarity)
        {
            SetRarity = rarity;
            Show();
        }

        public void Show(int count, RarityValue rarity)
        {
            SetRarity = rarity;
            SetCount = count;
            Show();
        }

        private void SetVisibilityFromSettings()
        {
            SetRaritySprite();
            // The label follows the ShowCount field, not whether a count overload was called.
            SetLabelVisibility(ShowCount);
        }

        private void SetRaritySprite()
        {
            if(NewBadgeImage == null || NewBadgeSprites == null)
                return;

            // With rarity-specific badges enabled, a rarity that GetSpriteForRarity does not map
            // throws.
            NewBadgeImage.sprite = ShowRaritySpecificBadge ? NewBadgeSprites.GetSpriteForRarity(SetRarity) : NewBadgeSprites.GenericSprite;
        }

        private void SetLabelVisibility(bool showCount)
        {
            if(NewBadgeNewLabel == null)
                return;
            
            if(!showCount)
            {
                NewBadgeNewLabel.SetKey(NEW_MARKER_DEFAULT_KEY);
                return;
            }

            // With CounterFormatString "x{0}" and a count of 3 the label reads "x3"; with an empty
            // format it reads "3".
            NewBadgeNewLabel.SetText(string.IsNullOrEmpty(CounterFormatString) ? SetCount.ToString() : string.Format(CounterFormatString, SetCount));
        }
    }
}
