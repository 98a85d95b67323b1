using BravoNor.Common;
using BravoNor.Utilities;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.Game
{
    public class CardToolTipViewComponent : strange.extensions.mediation.impl.View, ViewObject
    {
        /// <summary>
        /// Fires when the animator leaves its exit state, not when Hide is called.
        /// </summary>
        public readonly Signal<CardToolTipViewComponent> HiddenSignal = new Signal<CardToolTipViewComponent>();

        public AnimationParameter ShowParam = new AnimationParameter
        {
            Name = "ShowBool"
        };

        /// <summary>
        /// A card's tooltip sits 3 units above the card. Gravestone and fighter tooltips sit 1.5
        /// units below, and a fighter's is also pulled 3 units toward the camera on z.
        /// </summary>
        public Vector3 PositionOffsetFromCard = new Vector3(x: 0, y: 3, z: 0);
        public Vector3 PositionOffsetFromGravestone = new Vector3(x: 0, y: -1.5f, z: 0);
        public Vector3 PositionOffsetFromFighter = new Vector3(x: 0, y: -1.5f, z: -3f);

        public Vector3 StaticPosition;

        public LocalizedTextSetter Localizer;
        public GameObject SpeechBubble;
        RectTransform SpeechBubbleTransform;
        public float SpeechBubbleXPadding = 1;
        public float SpeechBubbleYPadding = 1;

        Animator Animator;
        StateMachineBehaviourListener AnimatorListener;

        TextMeshProUGUI TextMesh;
        RectTransform TextMeshTransform;
        public float IntendedTextWidth = 8.5f;

        bool IsShowing;

        // This is the target position that the tooltip will position itself at once it has been updated.
        Vector3 TargetPosition;

        protected override void Awake()
        {
            base.Awake();

            // The scene placement becomes the position each ShowText starts from.
            StaticPosition = base.transform.position;

            Animator = base.gameObject.GetComponent<Animator>();
            AnimatorSyncer.SyncAnimator(Animator);

            AnimatorListener = base.GetComponent<StateMachineBehaviourListener>();
            AnimatorListener.RegisterExitAction(AnimatorStates.ExitState.Id, HandleExitComplete);

            TextMesh = Localizer.GetComponent<TextMeshProUGUI>();
            TextMeshTransform = TextMesh.GetComponent<RectTransform>();

            // The width is fixed so text wraps at IntendedTextWidth, and the height is left to the
            // layout.
            TextMeshTransform.sizeDelta = new Vector2(IntendedTextWidth, TextMeshTransform.sizeDelta.y);

            SpeechBubbleTransform = SpeechBubble.GetComponent<RectTransform>();
        }

        // Because the tooltip size is dependent upon the contents of the TextMeshProUGUI, and because it can be granular how long those strings take to update,
        // we need to react in Update to the changing sizing of the TextMesh as its updated.
        public void Update()
        {
            if(!IsShowing)
            {
                return;
            }

            // Resize first, because the screen clamp in UpdatePosition reads the bubble's rect.
            ResizeBubble(TextMeshWidth(), TextMeshHeight());
            UpdatePosition();
        }

        #region API
        public void Show(string text)
        {
            ShowText(text);
        }
        #endregion

        public void ShowText(string text)
        {
            // The object is activated before ShowBool is set so the animator is running when it
            // changes.
            GetGameObject().SetActive(true);

            TargetPosition = StaticPosition;
            // We must directly manipulate the transform here to avoid tweening the tooltip from its previous location, as the tooltip can appear
            // to come from the position of the card it most recently was attached to. By not using the tween we know for certain the tooltip is teleporting
            // to the position.
            transform.position = StaticPosition;
            Localizer.SetText(text);

            IsShowing = true;
            Animator.SetBool(ShowParam.Id, true);
        }

        public bool IsVisible()
        {
            // Depends only on the text having content, not on IsShowing. A hidden tooltip that
            // still holds text reports visible.
            var insVisible = TextMesh != null && ! string.IsNullOrEmpty(TextMesh.text);
            return insVisible;
        }

        // Drop the tooltip at the given position offset appropriately for the given type.
        public void UpdatePosition(Vector3 position, ToolTipPositionType toolTipPositionType)
        {
            var result = CalculatePositionFromType(position, toolTipPositionType);
            // Kept so Update can clamp again every frame as the bubble changes size.
            TargetPosition = result;

            UpdatePosition();
        }

        private Vector3 CalculatePositionFromType(Vector3 position, ToolTipPositionType toolTipPositionType)
        {
            switch(toolTipPositionType)
            {
                case ToolTipPositionType.Card:
                    position += PositionOffsetFromCard;
                    break;
                case ToolTipPositionType.OpponentGravestone:
                    position += PositionOffsetFromGravestone;
                    break;
                case ToolTipPositionType.OpponentFighter:
                    position += PositionOffsetFromFighter;
                    break;
            }

            return position;
        }

        private void UpdatePosition()
        {
            // Only x is clamped to the screen; y and z come straight from the target.
            float newPositionX = AdjustPosXToScreenBound(TargetPosition);

            transform.position = new Vector3(newPositionX, TargetPosition.y, TargetPosition.z);
        }

        /// <summary>
        /// Does nothing before Awake or while already hidden. The text stays set and the object
        /// stays active.
        /// </summary>
        public void Hide()
        {
            if(Animator == null || !IsShowing)
            {
                return;
            }

            IsShowing = false;
            Animator.SetBool(ShowParam.Id, false);
        }

        public GameObject GetGameObject()
        {
            return this.gameObject;
        }

        public bool Overlaps(Vector2 point)
        {
            // NOTE: A tooltip should never visually overlap the card, so this will always return false.
            return false;
        }

        #region Layout
        private float TextMeshWidth()
        {
            if(!IsVisible())
            {
                return 0;
            }
            // Short text shrinks the bubble and long text is capped at the wrap width. For
            // example, preferred width 3, rect width 8.5 and padding 1 give 4.
            return Mathf.Min(TextMesh.preferredWidth, TextMeshTransform.rect.size.x) + SpeechBubbleXPadding;
        }

        private float TextMeshHeight()
        {
            if(!IsVisible())
            {
                return 0;
            }
            return TextMeshTransform.rect.size.y + SpeechBubbleYPadding;
        }

        private void ResizeBubble(float width, float height)
        {
            SpeechBubbleTransform.sizeDelta = new Vector2(width, height);
        }

        /// <summary>
        /// Keeps the whole bubble inside the camera's horizontal view. For example, view edges at
        /// -10 and 10 with a bubble rect running from -2 to 2 limit x to the range -8 to 8.
        /// </summary>
        private float AdjustPosXToScreenBound(Vector3 position)
        {
            // Camera left border
            Vector3 cameraLeftScreenPoint = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));

            // Camera right border
            Vector3 cameraRightScreenPoint = Camera.main.ScreenToWorldPoint(new Vector3(Camera.main.pixelWidth, 0, 0));

            // Tooltip bounds
            var screenLeftScreenPosition = cameraLeftScreenPoint.x - SpeechBubbleTransform.rect.xMin;
            var screenRightScreenPosition = cameraRightScreenPoint.x - SpeechBubbleTransform.rect.xMax;

            return Mathf.Clamp(position.x, screenLeftScreenPosition, screenRightScreenPosition);
        }

        private void HandleExitComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
        {
            HiddenSignal.Dispatch(this);
        }
        #endregion

        /// <summary>
        /// This is the unclamped target, which can differ from transform.position.
        /// </summary>
        public Vector3 GetTargetPosition()
        {
            return TargetPosition;
        }
    }
}
