/*
 * Drives the hero selection screen. It fills a hero picker, applies faction art and a hero's
 * colour identity, lays out team and power card views in scroll panels, and relays button taps as
 * signals. SetFaction must run before anything that reads SelectedSettings (the scale getters,
 * FocusOnHero, AddCardView, AddPowerView, PositionCardViews); until then that field is null and
 * those calls throw. Card views are recorded by guid through AddCardView and AddPowerView.
 * PositionCardViews then wraps each card in a freshly instantiated tap button and sizes the team
 * panel, and a tap dispatches CardInspectionRequestedSignal with that group's guids and the tapped
 * index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using BravoNor.Common;
using BravoNor.CardInspection;
using BravoNor.UI;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Game;
using BravoNor.Core;
using BravoNor.Core.Data;
using Assets.Scripts.UI;
using TMPro;

namespace BravoNor.HeroSelect
{
    public class HeroSelectScreenView : View
    {
        public TextMeshProUGUI HeroNameLabel;
        public TextMeshProUGUI HeroPickerCountLabel;
        public Button PlayButton;
        public ExpandingPickerView HeroPicker;
        public FaderView HeroPickerFader;
        public Image Background;
        public Image TeamBackground;
        public ScrollRect TeamScroller;
        public RectTransform TeamScrollPanel;
        public RectTransform PowerScrollPanel;
        public GameObject NewContentMarker;
        public RectTransform CardCounter;
        public GameObject RefreshButton;
        public GameObject DeckChoiceButton;
        public Text DeckLabel;
        public GameObject LoadedCardHolder;
        public HeroSelectScreenViewSettings PlantSettings;
        public HeroSelectScreenViewSettings ZombieSettings;
        public HeroSelectScreenHeroView HeroAvatarView;
        public AssetLoadingSpinnerView TeamLoadingSpinner;
        public GameObject TeamMemberInteractionButton;
        public GameObject PowerInteractionButton;
        public CardInspectionColorView ColorViewLeft;
        public CardInspectionColorView ColorViewRight;
        public CardColorButtonView ColorButtonLeft;
        public CardColorButtonView ColorButtonRight;
        public GameObject UnlockPoofObject;
        public AnimationEventListener UnlockPoofEventListener;
        public GameObject AutoBuildRequiredGameObject;
        /// <summary>
        /// Not read anywhere in this class; it is only exposed for others to set or read.
        /// </summary>
        public bool AutoBuildDecksWithNewCardsOnEnter;

        public Signal OnPlayButtonTappedSignal = new Signal();
        public Signal OnDeckButtonTappedSignal = new Signal();
        public Signal OnRefreshButtonTappedSignal = new Signal();
        public Signal OnEditButtonTappedSignal = new Signal();
        public Signal OnStoreButtonTappedSignal = new Signal();
        public Signal OnHeroTappedSignal = new Signal();
        public Signal<string> OnHeroPickerOptionTapped = new Signal<string>();
        /// <summary>
        /// Carries every guid of the tapped card's group (team or powers) and the tapped card's
        /// position within that list.
        /// </summary>
        public Signal<List<int>, int> CardInspectionRequestedSignal = new Signal<List<int>, int>();
        /// <summary>
        /// Dispatched by SetSuggestADeckRefreshEnabled each time it is called with true.
        /// </summary>
        public Signal OnRefreshSuggestedSignal = new Signal();

        /// <summary>
        /// Keyed by hero guid. AddHeroPickerOption uses Add, so a repeated heroId throws
        /// ArgumentException. FocusOnHero indexes it directly, so a hero never added throws
        /// KeyNotFoundException.
        /// </summary>
        Dictionary<string, ExpandingPickerOptionView> HeroPickerOptions = new Dictionary<string, ExpandingPickerOptionView>();
        /// <summary>
        /// Keyed by card guid, each entry holding the view and the scale fixed when it was added.
        /// PositionViews and GenerateInspectionList both enumerate this same dictionary, so layout
        /// order and inspection order agree while it is unchanged.
        /// </summary>
        Dictionary<int, CardViewParameters> TeamViews = new Dictionary<int, CardViewParameters>();
        Dictionary<int, CardViewParameters> PowerViews = new Dictionary<int, CardViewParameters>();
        /// <summary>
        /// Tint applied to the deck choice button while the team editor is locked.
        /// </summary>
        readonly Color DarkenedColor = new Color(0.25f, 0.25f, 0.25f);
        HeroSelectScreenViewSettings SelectedSettings;
        HeroSelectViewParameters SelectedParameters;
        /// <summary>
        /// Holders created by CreateTeamMemberButton for both team and power cards, kept so the
        /// next PositionCardViews can destroy them.
        /// </summary>
        readonly List<GameObject> TeamMemberButtons = new List<GameObject>();
        /// <summary>
        /// False until SetIsTeamEditorUnlocked(true), so deck and edit taps are silently ignored by
        /// default.
        /// </summary>
        bool IsTeamEditorUnlocked;

        public void OnPlayButtonTapped()
        {
            OnPlayButtonTappedSignal.Dispatch();
        }

        public void OnDeckButtonTapped()
        {
            if (IsTeamEditorUnlocked)
            {
                OnDeckButtonTappedSignal.Dispatch();
            }
        }
        
        public void OnRefreshButtonTapped()
        {
            OnRefreshButtonTappedSignal.Dispatch();
        }

        public void OnEditButtonTapped()
        {
            if (IsTeamEditorUnlocked)
            {
                OnEditButtonTappedSignal.Dispatch();
            }
        }

        public void OnStoreButtonTapped()
        {
            OnStoreButtonTappedSignal.Dispatch();
        }

        public void OnHeroTapped()
        {
            OnHeroTappedSignal.Dispatch();
        }

        protected override void Awake()
        {
            base.Awake();

            // Lets the poof object switch itself off when its animation reports completion; the
            // null checks allow scenes that leave these references unset.
            if (UnlockPoofEventListener != null)
            {
                UnlockPoofEventListener.AnimationComplete += OnUnlockPoofAnimationComplete;
            }
        }

        private void OnUnlockPoofAnimationComplete(object sender, EventArgs e)
        {
            if (UnlockPoofObject != null)
            {
                UnlockPoofObject.SetActive(false);
            }
        }

        public void SetIsTeamEditorUnlocked(bool isUnlocked)
        {
            IsTeamEditorUnlocked = isUnlocked;
            // Only the locked case changes the button; passing true leaves whatever colour the
            // button already has.
            if (!IsTeamEditorUnlocked)
            {
                Image buttonBackground = DeckChoiceButton.GetComponent<Image>();
                buttonBackground.color = DarkenedColor;
            }
        }

        public void ShowTeamBuilderUnlockSequence()
        {
            // Switching the object on is the whole sequence here; OnUnlockPoofAnimationComplete
            // turns it off again.
            if (UnlockPoofObject != null)
            {
                UnlockPoofObject.SetActive(true);
            }
        }

        public void AddHeroPickerOption(Sprite sprite, string heroId, bool isEnabled, bool isNew)
        {
            // The lambda captures heroId, so each option reports its own id through
            // OnHeroPickerOptionTapped.
            ExpandingPickerOptionView view = HeroPicker.AddOption(sprite, () => HandlePickerTap(heroId));
            HeroPickerOptions.Add(heroId, view);
            view.SetEnabled(isEnabled);
            view.SetNew(isNew);
        }

        void HandlePickerTap(string heroId)
        {
            OnHeroPickerOptionTapped.Dispatch(heroId);
        }

        public float GetSelectedCardScale()
        {
            return SelectedSettings.CardScale;
        }

        public float GetSelectedPowerScale()
        {
            return SelectedSettings.PowerScale;
        }

        public float GetSelectedSignaturePowerScale()
        {
            return SelectedSettings.SignaturePowerScale;
        }

        float ConvertNormalizedPositionToOffset(float normalizedPosition, float offsetAtMinScroll, float offsetAtMaxScroll)
        {
            // Linear interpolation, e.g. normalized 0.5 between offsets 100 and 300 gives 100 +
            // 0.5 * 200 = 200.
            return offsetAtMinScroll + (normalizedPosition * (offsetAtMaxScroll - offsetAtMinScroll));
        }

        float ConvertOffsetToNormalizedPosition(float offset, float offsetAtMinScroll, float offsetAtMaxScroll)
        {
            // Inverse of the method above: offset 200 between 100 and 300 gives 0.5. Equal min and
            // max divides by zero, which for floats yields infinity or NaN rather than an
            // exception.
            return (offset - offsetAtMinScroll) / (offsetAtMaxScroll - offsetAtMinScroll);
        }

        public void SetFaction(FactionType faction)
        {
            switch(faction)
            {
                case FactionType.Plants:
                    SelectedSettings = PlantSettings;
                    break;
                // Every faction other than Plants gets the zombie settings.
                default:
                    SelectedSettings = ZombieSettings;
                    break;
            }

            SetViewArtFromSettings(SelectedSettings);
        }

        private void SetViewArtFromSettings(HeroSelectScreenViewSettings newSettings)
        {
            Background.sprite = newSettings.BackgroundSprite;
            TeamBackground.sprite = newSettings.TeamBackgroundSprite;
            // ArtOverlay is optional; when set it is switched on, and nothing here switches it
            // off.
            if (null != newSettings.ArtOverlay)
            {
                newSettings.ArtOverlay.SetActive(true);
            }
        }

        public void SetHeroName(string heroName)
        {
            HeroNameLabel.text = heroName;
        }

        public void SetHeroColors(CardColor combinedColorIdentity)
        {
            // Enum.GetValues returns values in ascending numeric order. The first value
            // overlapping the identity goes to the left view and button, the second to the right,
            // and any further matches are counted but not shown. With only one match, the right
            // side keeps whatever colour it had before.
            int numberOfColorsFound = 0;
            foreach (CardColor color in Enum.GetValues(typeof(CardColor)))
            {
                // A value is skipped when its bitwise intersection with the identity equals
                // Colorless.
                if((combinedColorIdentity & color) != CardColor.Colorless)
                {
                    numberOfColorsFound++;

                    if(1 == numberOfColorsFound)
                    {
                        ColorViewLeft.SetCardColor(color);
                        ColorButtonLeft.Color = color;
                    }
                    else if(2 == numberOfColorsFound)
                    {
                        ColorViewRight.SetCardColor(color);
                        ColorButtonRight.Color = color;
                    }
                }
            }
        }

        public List<HeroSelectViewParameters> GetHeroListForFaction(FactionType faction)
        {
            // Reads the per-faction settings directly, so unlike GetHeroListForSelectedFaction it
            // works before SetFaction.
            return faction == FactionType.Plants ? PlantSettings.HeroList : ZombieSettings.HeroList;
        }

        public List<HeroSelectViewParameters> GetHeroListForSelectedFaction()
        {
            return SelectedSettings.HeroList;
        }

        public HeroSelectViewParameters GetSelectedHeroViewParameters()
        {
            return SelectedParameters;
        }

        public void FocusOnHero(HeroConfig heroConfig, HeroViewFromGuidFactory heroViewFactory, bool isCollapsePicker = true)
        {
            ExpandingPickerOptionView option = HeroPickerOptions[heroConfig.Guid];
            HeroPicker.SetSelectedOption(option);
            if(isCollapsePicker)
            {
                HeroPicker.Collapse();
            }

            // Searches only the selected faction's list. With no match, Find returns null, which
            // is stored and handed to the avatar loader.
            SelectedParameters = GetHeroListForSelectedFaction().Find(heroParam => heroParam.HeroId == heroConfig.Guid);
            HeroAvatarView.StartLoadingAvatar(heroConfig.AssetId, SelectedParameters, heroViewFactory);
        }

        public void ClearCardViews()
        {
            ClearViews(TeamViews);
            ClearViews(PowerViews);
        }

        private void ClearViews(Dictionary<int, CardViewParameters> viewMapping)
        {
            // Cards are not destroyed. They are moved under LoadedCardHolder (worldPositionStays
            // false) and hidden, then dropped from the map.
            foreach (var entry in viewMapping)
            {
                entry.Value.View.GetGameObject().transform.SetParent(LoadedCardHolder.transform, false);
                entry.Value.View.GetGameObject().SetActive(false);
            }

            viewMapping.Clear();
        }

        public void AddCardView(int guid, CardView cardView)
        {
            // Activation, reparenting under the team panel and matching its layer happen before
            // ShowInHand, so the card displays inside the panel.
            cardView.GetGameObject().SetActive(true);
            cardView.GetGameObject().transform.parent = TeamScrollPanel.transform;
            UIUtilities.SetLayerRecursively(cardView.GetGameObject(), TeamScrollPanel.gameObject.layer);
            cardView.ShowInHand();
            // The indexer replaces any existing entry for the same guid. Scale is read from
            // SelectedSettings now, so a later faction change does not rescale cards already
            // added.
            TeamViews[guid] = new CardViewParameters()
            {
                View = cardView,
                Scale = GetSelectedCardScale()
            };
        }

        public void AddPowerView(int guid, CardView cardView, bool isSignaturePower)
        {
            cardView.GetGameObject().SetActive(true);
            cardView.GetGameObject().transform.parent = PowerScrollPanel.transform;
            UIUtilities.SetLayerRecursively(cardView.GetGameObject(), PowerScrollPanel.gameObject.layer);
            cardView.ShowInHand();
            // Signature powers take their own scale from the selected settings; other powers use
            // PowerScale.
            float targetScale = isSignaturePower ? GetSelectedSignaturePowerScale() : GetSelectedPowerScale();
            PowerViews[guid] = new CardViewParameters()
            {
                View = cardView,
                Scale = targetScale
            };
        }

        private void DestroyTeamMemberButtons()
        {
            foreach (GameObject button in TeamMemberButtons)
            {
                UnityEngine.Object.Destroy(button);
            }

            TeamMemberButtons.Clear();
        }

        private GameObject CreateTeamMemberButton(GameObject buttonObject, int forGuid, Transform parent)
        {
            // Works on a copy of the template; the template itself is left untouched.
            GameObject currentGuidButtonHolder = UnityEngine.Object.Instantiate(buttonObject);
            currentGuidButtonHolder.SetActive(true);
            currentGuidButtonHolder.transform.SetParent(parent, false);
            Button currentButton = currentGuidButtonHolder.AddComponent<Button>();
            currentButton.onClick.AddListener(
                () => HandleTeamMemberClicked(forGuid));

            AutomationFindable button = currentGuidButtonHolder.AddComponent<AutomationFindable>();
            // Identifies the holder as "TeamMemberInteractionButton_" plus the guid, for both team
            // and power cards.
            button.AutomationId = "TeamMemberInteractionButton_" + forGuid;

            TeamMemberButtons.Add(currentGuidButtonHolder);
            
            return currentGuidButtonHolder;
        }

        public void PositionCardViews()
        {
            // Unity's Object.Destroy takes effect at the end of the frame. Cards parented to the
            // old holders are moved onto new holders by PositionViews before the old ones
            // disappear.
            DestroyTeamMemberButtons();

            PositionViews(TeamViews, TeamMemberInteractionButton, SelectedSettings.CardBaseHorizontalOffset, SelectedSettings.CardRows);
            // Powers always use a single row and their own base offset.
            PositionViews(PowerViews, PowerInteractionButton, SelectedSettings.PowerBaseOffset, 1);

            Vector2 newScrollPanelSize = TeamScrollPanel.sizeDelta;
            // Width grows with columns, e.g. offset 200, 5 cards, 2 rows gives 200 * 6 / 2 = 600.
            // The scroller viewport width is then subtracted, and the scroll position is reset to
            // the left edge.
            newScrollPanelSize.x = (SelectedSettings.CardBaseHorizontalOffset * (TeamViews.Count + 1)) / SelectedSettings.CardRows;
            newScrollPanelSize.x -= ((RectTransform)TeamScroller.transform).rect.width;
            TeamScrollPanel.sizeDelta = newScrollPanelSize;
            TeamScroller.horizontalNormalizedPosition = 0;
        }

        public void SetPlayEnabled(bool enable)
        {
            PlayButton.interactable = enable;
        }

        public void SetSuggestADeckRefreshEnabled(bool enable)
        {
            // Every call with true dispatches the signal again, even if the marker is already
            // shown.
            if (enable)
            {
                OnRefreshSuggestedSignal.Dispatch();
            }

            // The marker's visibility follows the flag whenever the object is assigned.
            if (AutoBuildRequiredGameObject != null)
                AutoBuildRequiredGameObject.SetActive(enable);
        }

        private void PositionViews(Dictionary<int, CardViewParameters> viewMapping, GameObject interactionButtonTemplate, float baseOffset, int rows)
        {
            int current = 0;
            // Integer division, e.g. 5 cards in 2 rows gives 6 / 2 = 3 per row. If count + 1 is
            // smaller than rows, perRow becomes 0 and the modulo below throws
            // DivideByZeroException for the first card; an empty map never enters the loop.
            int perRow = (viewMapping.Count + 1) / rows;
            var entries = viewMapping.GetEnumerator();
            while (entries.MoveNext())
            {
                int currentId = entries.Current.Key;
                CardViewParameters view = entries.Current.Value;
                GameObject currentView = view.View.GetGameObject();

                // The holder goes under the card's current parent (the scroll panel on a first
                // layout), and the card is then moved beneath the holder.
                GameObject currentButtonHolder = CreateTeamMemberButton(interactionButtonTemplate, currentId,
                    currentView.transform.parent.transform);

                Vector2 buttonOffset = currentButtonHolder.GetComponent<RectTransform>().anchoredPosition;
                // The template's x is replaced, centring each card in its column slot. The y
                // offset is added to the template's y. With perRow 3, card index 4 gets column 1
                // (x = 1.5 * offset) and row 1 (y + one vertical offset).
                buttonOffset.x = baseOffset * ((current % perRow) + 0.5f);
                buttonOffset.y += SelectedSettings.CardBaseVerticalOffset * (current / perRow);
                currentButtonHolder.GetComponent<RectTransform>().anchoredPosition = buttonOffset;

                currentView.transform.SetParent(currentButtonHolder.transform, false);
                // Centres the card on its holder at a fixed local depth of -130.
                currentView.transform.localPosition = new Vector3(0, 0, -130);
                // Uniform scale from the value captured when the card was added.
                currentView.transform.localScale = new Vector3(view.Scale, view.Scale, view.Scale);

                current++;
            }
        }

        private void HandleTeamMemberClicked(int guid)
        {
            // Team membership is checked first, so a guid present in both maps inspects as a team
            // card. A guid in neither map dispatches nothing.
            if (TeamViews.ContainsKey(guid))
            {
                List<int> inspectList = GenerateInspectionList(TeamViews);
                int indexForInspection = inspectList.FindIndex(t => t == guid);
                CardInspectionRequestedSignal.Dispatch(inspectList, indexForInspection);
            }
            else if (PowerViews.ContainsKey(guid))
            {
                List<int> inspectList = GenerateInspectionList(PowerViews);
                int indexForInspection = inspectList.FindIndex(t => t == guid);
                CardInspectionRequestedSignal.Dispatch(inspectList, indexForInspection);
            }
        }

        private List<int> GenerateInspectionList(Dictionary<int, CardViewParameters> viewDictionary)
        {
            List<int> inspectList = new List<int>();
            // Keys are copied in dictionary enumeration order, the same order PositionViews used
            // to lay the cards out.
            inspectList.AddRange(viewDictionary.Keys);
            return inspectList;
        }

        /// <summary>
        /// Pairs a card view with the scale PositionViews applies to it.
        /// </summary>
        private class CardViewParameters
        {
            public CardView View;
            public float Scale;
        }

    }
}
