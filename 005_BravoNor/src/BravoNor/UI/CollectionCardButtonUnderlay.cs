/*
 * Sizes and animates a strip of buttons that rolls out beneath a collection card. The fitter is a
 * layout self-controller: it widens itself by one border on each side of the parent card and
 * stacks the first ActiveButtonCount buttons under the card. It grows its height by RolloutAmount
 * times the height of the button stack, and every size is a fraction of the parent card's height.
 * The view picks which buttons are active and how they look, and drives RolloutAmount either by a
 * tween or by snapping. Each change to RolloutAmount or the button count marks the layout for
 * rebuild, so sizes apply on the next layout pass, and a finished collapse tween destroys the
 * underlay.
 */
using System.Collections.Generic;
using BravoNor.Utilities;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace BravoNor.UI
{
    /// <summary>
    /// Unity's layout system calls SetLayoutHorizontal and then SetLayoutVertical after
    /// MarkLayoutForRebuild. Both read ParentRectTransform, so it must be assigned before the first
    /// layout pass.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class CollectionCardButtonUnderlayFitter : UIBehaviour, ILayoutSelfController
    {
        /// <summary>
        /// These fractions are multiplied by the parent card's height, so buttons, spacing and
        /// borders all scale with the card.
        /// </summary>
        public float ButtonHeightAsFractionOfCardHeight;
        public float ButtonSpacingAsFractionOfCardHeight;
        public float BorderAsFractionOfCardHeight;

        public RectTransform RectTransform;

        public List<RectTransform> ControlledButtons = new List<RectTransform>();
        public RectTransform ParentRectTransform
        {
            get { return ParentRectTransformInstance; }
            set
            {
                ParentRectTransformInstance = value;
            }
        }
        public RectTransform ParentRectTransformInstance;

        /// <summary>
        /// Number of ControlledButtons entries that get laid out; it must not exceed the list's
        /// count.
        /// </summary>
        private int ActiveButtonCount;
        private float InternalRolloutAmount;
        /// <summary>
        /// 0 gives no button area, 1 shows the full stack, and values in between give partial
        /// rollout during a tween; setting it requests a rebuild.
        /// </summary>
        public float RolloutAmount
        {
            get
            {
                return InternalRolloutAmount;
            }
            set
            {
                InternalRolloutAmount = value;
                SetDirty();
            }
        }

        protected override void Awake()
        {
            base.Awake();
            RectTransform = GetComponent<RectTransform>();
        }

        public void SetActiveButtonCount(int count)
        {
            ActiveButtonCount = count;
            SetDirty();
        }

        protected override void OnEnable()
        {
            SetDirty();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            SetDirty();
        }

        private void SetDirty()
        {
            // No rebuild is requested while the component is inactive; OnEnable calls SetDirty
            // again, so changes made while it was inactive are still applied.
            if (!IsActive())
            {
                return;
            }
            LayoutRebuilder.MarkLayoutForRebuild(RectTransform);
        }

        public void SetLayoutHorizontal()
        {
            var totalWidth = ParentRectTransform.rect.width; 
            var borderWidth = GetBorderWidth();
            // Width is the card width plus a border on each side. Example: a 200x280 card with
            // border fraction 0.05 has a border of 14, giving a width of 228.
            var cardWidthWithBordersAndShadows = totalWidth + 2f*borderWidth;
            RectTransform.sizeDelta = new Vector2(cardWidthWithBordersAndShadows, RectTransform.sizeDelta.y);

            // Buttons take the card's width and sit at x = 0.
            float buttonWidth = ParentRectTransform.rect.width;
            for (int i = 0; i < ActiveButtonCount; i++)
            {
                var button = ControlledButtons[i];
                ControlledButtons[i].anchoredPosition = new Vector2(0f, button.anchoredPosition.y);
                ControlledButtons[i].sizeDelta = new Vector2(buttonWidth, button.sizeDelta.y);
            }
        }

        public void SetLayoutVertical()
        {
            float cardHeight = ParentRectTransform.rect.height;
            var borderHeight = GetBorderWidth();
            float buttonRowHeight = GetButtonHeight();
            float buttonSpacing = GetSpacing();
            // Stack height is one border plus each button row with its spacing, minus the trailing
            // spacing. Example: border 14 and 2 buttons of height 42 with spacing 7 give 14 + 2*49
            // - 7 = 105.
            float buttonTotalHeight = borderHeight + ActiveButtonCount*(buttonRowHeight + buttonSpacing) - buttonSpacing;
            float selfLowerLeftY = borderHeight;

            // RolloutAmount scales only the button part, so at 0 the underlay is the card plus top
            // and bottom borders. With the numbers above and a 280-high card, that is 308 at 0 and
            // 413 at 1.
            var cardHeightWithBordersAndShadows = cardHeight + 2f*borderHeight + RolloutAmount*buttonTotalHeight;
            RectTransform.sizeDelta = new Vector2(RectTransform.sizeDelta.x, cardHeightWithBordersAndShadows);
            RectTransform.anchoredPosition = new Vector2(0f, selfLowerLeftY);

            float inCardOffset = borderHeight + cardHeight + borderHeight; // top of button group (buttons fill the underlay from top down)
            // Button i sits at minus (offset + i*(height+spacing)), so each button starts one row
            // plus spacing below the previous one.
            for (int i = 0; i < ActiveButtonCount; i++)
            {
                var button = ControlledButtons[i];
                ControlledButtons[i].anchoredPosition = new Vector2(button.anchoredPosition.x, -(inCardOffset+(i*(buttonRowHeight + buttonSpacing)))); // top pivot but inverted y because rolling down
                ControlledButtons[i].sizeDelta = new Vector2(button.sizeDelta.x, buttonRowHeight);
            }
        }
        
        // gets the border width, NOT the shadow width
        private float GetBorderWidth()
        {
            // Like spacing and button height, the border is taken from the parent's height, even
            // when it is used horizontally.
            return BorderAsFractionOfCardHeight * ParentRectTransform.rect.height;
        }

        private float GetSpacing()
        {
            return ButtonSpacingAsFractionOfCardHeight * ParentRectTransform.rect.height;
        }

        private float GetButtonHeight()
        {
            return ButtonHeightAsFractionOfCardHeight * ParentRectTransform.rect.height;
        }
    }

    /// <summary>
    /// Shows the first N entries of AllButtons with colors and labels picked per ButtonStyleType,
    /// and remembers those types so a button index can be mapped back to its type.
    /// </summary>
    [RequireComponent(typeof(CollectionCardButtonUnderlayFitter))]
    public class CollectionCardButtonUnderlayView : MonoBehaviour
    {
        [System.NonSerialized]
        public CollectionCardButtonUnderlayFitter UnderlayFitter;
        public List<HeroesButton> AllButtons;
        public float ExpandTime;
        public global::LeanTweenType ExpandTweenType;
        public float CollapseTime;
        public global::LeanTweenType CollapseTweenType;

        public ButtonStyle AddButtonStyle;
        public ButtonStyle CantAddButtonStyle; // e.g. Cannot add to the deck again
        public ButtonStyle CantRemoveButtonStyle; // e.g. Cannot remove from the deck 
        public ButtonStyle RemoveButtonStyle;
        public ButtonStyle InfoButtonStyle;

        public RectTransform RectTransform { get; private set; }

        #region creation and lifetime
        
        /// <summary>
        /// The copy starts with Visible false, so a later AnimVisible(true) or SnapVisible(true)
        /// performs the rollout.
        /// </summary>
        public static CollectionCardButtonUnderlayView CreateButtonUnderlayView(CollectionCardButtonUnderlayView cardButtonUnderlayViewPrefab)
        {
            var obj = Object.Instantiate(cardButtonUnderlayViewPrefab);
            obj.gameObject.SetActive(true);
            return obj;
        }

        #endregion
       
        #region unity

        private void Awake()
        {
            UnderlayFitter = GetComponent<CollectionCardButtonUnderlayFitter>();
            RectTransform = GetComponent<RectTransform>();
        }

        #endregion

        /// <summary>
        /// The array itself is stored for later index lookups, and null activates no buttons.
        /// styles must have no more entries than AllButtons.
        /// </summary>
        public void SetButtons(ButtonStyleType[] styles)
        {
            SetButtonStyleTypes = styles;

            int numberOfActiveButtons = styles != null ? styles.Length : 0;
            UnderlayFitter.SetActiveButtonCount(numberOfActiveButtons);
            for (int i = 0; i < numberOfActiveButtons; i++)
            {
                AllButtons[i].gameObject.SetActive(true);
                SetButtonStyle(AllButtons[i], styles[i]);
            }
            for (int i = numberOfActiveButtons; i < AllButtons.Count; i++)
            {
                AllButtons[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Returns Invalid when no styles were set or the index is outside the stored array.
        /// </summary>
        public ButtonStyleType GetButtonStyleTypeForButtonIndex(int index)
        {
            if (SetButtonStyleTypes == null
                || index < 0
                || index >= SetButtonStyleTypes.Length)
            {
                return ButtonStyleType.Invalid;
            }
            return SetButtonStyleTypes[index];
        }

        #region animation
        private bool Visible;
        private LTDescr ActiveTween;

        /// <summary>
        /// Does nothing if the underlay is already in the requested state. Otherwise any running
        /// tween is cancelled and a new one starts from the current RolloutAmount, so a reversal
        /// mid-animation continues from where it was. The object is activated before expanding and
        /// is only deactivated once a collapse completes.
        /// </summary>
        public void AnimVisible(bool visible)
        {
            if (visible == Visible)
            {
                return;
            }
            CancelActiveTween();
            if (visible)
            {
                gameObject.SetActive(true);
            }
            Visible = visible;
            SetupTween(OnTweenComplete);
        }

        /// <summary>
        /// Sets RolloutAmount to its end value and sets the active state at once; snapping hidden
        /// deactivates the object but, unlike a finished collapse tween, does not destroy it.
        /// </summary>
        public void SnapVisible(bool visible)
        {
            if (visible == Visible)
            {
                return;
            }
            CancelActiveTween();
            UnderlayFitter.RolloutAmount = visible ? 1f : 0f;
            Visible = visible;
            gameObject.SetActive(visible);
        }

        private void CancelActiveTween()
        {
            if (ActiveTween != null)
            {
                ActiveTween.cancel();
                ActiveTween = null;
            }
        }

        private void SetupTween(System.Action onTweenCompleteAction)
        {
            // Tweens RolloutAmount from its current value to 1 when expanding or 0 when
            // collapsing, over ExpandTime or CollapseTime; each step goes through OnTweenUpdated.
            ActiveTween = TweenFactory.GetInstance().Value(gameObject, OnTweenUpdated, UnderlayFitter.RolloutAmount, Visible ? 1.0f : 0.0f, Visible ? ExpandTime : CollapseTime);
            ActiveTween.tweenType = (Visible ? ExpandTweenType : CollapseTweenType);
            ActiveTween.onComplete += onTweenCompleteAction;
        }
        private void OnTweenComplete()
        {
            ActiveTween = null;
            // A finished collapse disables and destroys the underlay, so this instance cannot be
            // shown again afterwards.
            if (!Visible)
            {
                gameObject.SetActive(false);
                Destroy(gameObject);
            }
        }
        private void OnTweenUpdated(float newValue)
        {
            UnderlayFitter.RolloutAmount = newValue;
        }
        #endregion
        #region private
        private void SetButtonStyle(HeroesButton button, ButtonStyleType styleType)
        {
            // Invalid or any unlisted type makes GetButtonStyleForType throw
            // ArgumentOutOfRangeException.
            var style = GetButtonStyleForType(styleType);
            button.SetColor(style.Color);
            button.SetLabel(style.LocalizationKey);
        }

        [System.Serializable]
        public struct ButtonStyle
        {
            public string LocalizationKey;
            public Color Color;
        }

        /// <summary>
        /// The last array passed to SetButtons; null until SetButtons is first called.
        /// </summary>
        private ButtonStyleType[] SetButtonStyleTypes;
        public enum ButtonStyleType
        {
            Invalid,
            Add,
            Remove,
            Info,
            CantAdd,
            CantRemove,
        }

        private ButtonStyle GetButtonStyleForType(ButtonStyleType type)
        {
            switch (type)
            {
                case ButtonStyleType.Add:
                {
                    return AddButtonStyle;
                }
                case ButtonStyleType.Info:
                {
                    return InfoButtonStyle;
                }
                case ButtonStyleType.Remove:
                {
                    return RemoveButtonStyle;
                }
                case ButtonStyleType.CantAdd:
                {
                    return CantAddButtonStyle;
                }
                case ButtonStyleType.CantRemove:
                {
                    return CantRemoveButtonStyle;
                }
                // Invalid and any value outside the listed cases end up here.
                default:
                {
                    throw new System.ArgumentOutOfRangeException("type", type, null);
                }
            }
        }

        public bool IsVisible()
        {
            return Visible;
        }

        #endregion
    }
}
