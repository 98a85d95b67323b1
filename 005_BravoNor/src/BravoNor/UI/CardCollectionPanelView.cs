/*
 * Lays out a scrolling column of headers, card groups and spacers, and tells each child which
 * vertical slice of it is currently in view. Children are tracked in two lists: one gives
 * top-to-bottom layout order, the other gives sibling order, which decides what draws on top.
 * Changes to the children set a flag, and LateUpdate then runs the layout group once with siblings
 * in layout order. After positions are fixed, LateUpdate re-sorts the siblings into render order.
 * Scrolling, a finished layout or a running focus tween triggers a visibility pass, in which each
 * child's VerticalVisibilityHandler first releases invisible objects and then acquires visible
 * ones.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using strange.extensions.signal.impl;

namespace BravoNor.UI
{
    public class CardCollectionPanelView : MonoBehaviour
    {
        public GameObject ContentPanel;
        public VerticalLayoutGroup ContentVerticalLayoutGroup;
        public ContentSizeFitter ContentSizeFitter;
        public ScrollRect ScrollRect;
        public RectTransform Viewport;
        public CanvasGroup CanvasGroup;

        /// <summary>
        /// Minimum height of the spacer that Awake places at the bottom of the content.
        /// </summary>
        public int GutterHeight;

        public LeanTweenType FocusTweenType;
        public float FocusTweenTime;
        /// <summary>
        /// Extra distance added above and below the viewport when deciding what counts as visible,
        /// so children are told about content shortly before it scrolls in.
        /// </summary>
        public float ChildVisibilityBuffer;

        public GameObject SecretWallnut;

        /// <summary>
        /// Raised when the interaction catcher reports that the user began a scroll, not when code
        /// moves the scroll rect.
        /// </summary>
        public Signal OnUserScrolledPanel = new Signal();
        public Signal OnFocusScrollStarted = new Signal();
        public Signal OnVisibilityUpdated = new Signal();
        public Signal OnUserTappedOutsidePanel = new Signal();

        /// <summary>
        /// Top-to-bottom order, used for layout and for adding up child positions in
        /// UpdateChildVisibility.
        /// </summary>
        private readonly List<GameObject> ChildrenInLayoutOrder = new List<GameObject>();
        /// <summary>
        /// Holds the same objects as the layout list, in sibling order; later entries are drawn
        /// over earlier ones.
        /// </summary>
        private readonly List<GameObject> ChildrenInRenderOrder = new List<GameObject>();

        /// <summary>
        /// Set by structural changes and consumed in LateUpdate, so several changes in one frame
        /// cost a single layout pass.
        /// </summary>
        private bool NeedLayout;
        private bool NeedChildVisibilityUpdate;
        /// <summary>
        /// Kept true while a focus tween runs, so visibility is recomputed every frame as the
        /// content moves.
        /// </summary>
        private bool FocusTweenActive;
        private ScrollRectFocusTweener ActiveTween;
        private Transform ContentPanelTransform;

        public void Awake()
        {
            if (ContentPanel != null)
            {
                // Must be set before AddBottomGutter runs, because the new spacer is parented
                // under this transform.
                ContentPanelTransform = ContentPanel.transform;
            }

            // Runs before any other child is added, so the gutter is the first entry and AddChild
            // keeps it last.
            AddBottomGutter(GutterHeight);
            // Any scroll movement, whether from the user or a tween, marks visibility as stale for
            // the next LateUpdate.
            ScrollRect.onValueChanged.AddListener(HandleScrollRectMoved);

            // Add interaction catcher to the scroll rect.
            ScrollerInteractionCatcher catcher = ScrollRect.gameObject.AddComponent<ScrollerInteractionCatcher>();
            catcher.OnScrollBegin.AddListener(HandleUserStartedScrolling);
            catcher.OnTapped.AddListener(HandleUserTappedOutsidePanel);
        }

        private void HandleScrollRectMoved(Vector2 normalizedPosition)
        {
            NeedChildVisibilityUpdate = true;
        }

        private void HandleUserStartedScrolling(PointerEventData eventData)
        {
            OnUserScrolledPanel.Dispatch();
        }

        private void HandleUserTappedOutsidePanel(PointerEventData eventData)
        {
            OnUserTappedOutsidePanel.Dispatch();
        }

        public void OnDestroy()
        {
            // Cancels an in-flight focus tween so it stops driving the scroll rect once this view
            // is gone.
            EndScrollerTween();
        }

        public void SetInteractionEnabled(bool isEnabled)
        {
            CanvasGroup.interactable = isEnabled;
            ScrollRect.enabled = isEnabled;
        }

        public void SetSecretWallnut(bool isVisible)
        {
            if (SecretWallnut != null)
            {
                SecretWallnut.gameObject.SetActive(isVisible);
            }
        }

        private void AddBottomGutter(int gutterHeight)
        {
            AddEmptySpace(gutterHeight);
        }
        
        public CardGroupView AddCardGroup(CollectionCardFrameViewPool cardPool, int columns, int columnSpacing, int rowSpacing)
        {
            CardGroupView groupView = CardGroupView.CreateCardGroupView(this, cardPool, columns, columnSpacing, rowSpacing, false);
            groupView.transform.SetParent(ContentPanelTransform, false);

            AddChild(groupView.gameObject);
            return groupView;
        }

        public void AddHeader(GameObject headerObject)
        {
            headerObject.transform.SetParent(ContentPanelTransform, false);
            AddChild(headerObject);
        }

        /// <summary>
        /// Inserting at Count - 1 places each new child just before the current last entry, which
        /// keeps the first-added bottom gutter at the end. For example, [Gutter] becomes [A,
        /// Gutter] after adding A, then [A, B, Gutter] after adding B. On an empty list, Max(0, -1)
        /// gives index 0. The caller must already have parented the object under the content panel.
        /// </summary>
        public void AddChild(GameObject newChild)
        {
            ChildrenInLayoutOrder.Insert(System.Math.Max(0, ChildrenInLayoutOrder.Count - 1), newChild);
            ChildrenInRenderOrder.Insert(System.Math.Max(0, ChildrenInRenderOrder.Count - 1), newChild);

            NeedLayout = true;
        }

        /// <summary>
        /// Fills the render list with the layout list in reverse, so the topmost layout child draws
        /// last, on top. For example, [A, B, Gutter] gives render order [Gutter, B, A]. It relies
        /// on both lists having equal length, which AddChild maintains.
        /// </summary>
        public void ReverseRenderOrder()
        {
            int childCount = ChildrenInLayoutOrder.Count;
            for (int i = 0; i < ChildrenInLayoutOrder.Count; i++)
            {
                int invertedIndex = childCount - i - 1;
                ChildrenInRenderOrder[i] = ChildrenInLayoutOrder[invertedIndex];
            }

            NeedLayout = true;
        }

        /// <summary>
        /// Moving a child to the end of the render list makes it draw above its siblings; objects
        /// not in the list are ignored.
        /// </summary>
        public void MakeRenderLast(GameObject child)
        {
            int oldRenderIndex = ChildrenInRenderOrder.FindIndex(arg => arg == child);
            if (oldRenderIndex >= 0)
            {
                ChildrenInRenderOrder.RemoveAt(oldRenderIndex);
                ChildrenInRenderOrder.Add(child);
                NeedLayout = true;
            }
        }

        public void MakeRenderFirst(GameObject child)
        {
            int oldRenderIndex = ChildrenInRenderOrder.FindIndex(arg => arg == child);
            if (oldRenderIndex >= 0)
            {
                ChildrenInRenderOrder.RemoveAt(oldRenderIndex);
                ChildrenInRenderOrder.Insert(0, child);
                NeedLayout = true;
            }
        }
        public void SetChildActive(GameObject child, bool isActive)
        {
            child.SetActive(isActive);
            // Inactive children take no space in the layout group and are skipped by the
            // visibility passes, so both must be redone.
            ForceLayout();
        }

        public void AddEmptySpace(int height)
        {
            // Builds a spacer stretched across the content width and pivoted at its top edge; the
            // LayoutElement's minHeight reserves the vertical space.
            GameObject gutter = new GameObject("Gutter");

            RectTransform gutterRectTransform = gutter.AddComponent<RectTransform>();
            gutterRectTransform.anchorMin = Vector2.up;
            gutterRectTransform.anchorMax = Vector2.one;
            gutterRectTransform.pivot = new Vector2(0.5f, 1);
            gutterRectTransform.SetParent(ContentPanelTransform, false);

            LayoutElement layoutElement = gutter.AddComponent<LayoutElement>();
            layoutElement.minHeight = height;

            // Add as child too, so that we correctly lay out elements.
            AddChild(gutter);
        }

        public void ForceLayout()
        {
            NeedLayout = true;
        }

        public ScrollRectUtils.ScrollDir NeedsToScrollToFocusOnChildElement(RectTransform child, float topBuffer,
            float bottomBuffer)
        {
            return ScrollRectUtils.NeedsToScrollToFocusOnChildElement(ScrollRect, child, topBuffer, bottomBuffer);
        }

        public void FocusOnChildElement(RectTransform child, float topBuffer, float bottomBuffer)
        {
            ActiveTween = ScrollRectFocusTweener.CreateOrReplace(ScrollRect);
            ActiveTween.SetParameters(child, topBuffer, bottomBuffer, FocusTweenTime, FocusTweenType);
            ActiveTween.StartTween(OnScrollerTweenDone);
            // Set after the tween starts, so the following LateUpdates recompute visibility while
            // the content moves; OnScrollerTweenDone clears it.
            FocusTweenActive = true;
        }

        private void EndScrollerTween()
        {
            if (ActiveTween != null)
            {
                ActiveTween.Cancel();
                ActiveTween = null;
            }
        }

        private void OnScrollerTweenDone()
        {
            ActiveTween = null;
            FocusTweenActive = false;
        }

        private void LateUpdate()
        {
            if (NeedLayout)
            {
                // Update layout to figure out out all our content positions, then deactivate it before we shuffle the
                // child order.

                for (int i = 0; i < ChildrenInLayoutOrder.Count; i++)
                {
                    // Card groups lay out their own cards first, so their heights are current
                    // before the outer layout group measures them.
                    CardGroupView groupView = ChildrenInLayoutOrder[i].GetComponent<CardGroupView>();
                    if (groupView != null)
                    {
                        groupView.ForceLayoutUpdate();
                    }
                }

                // Trigger layout update of anything on the main content panel.
                this.ContentSizeFitter.enabled = true;
                // The fitter and layout group stay disabled between layouts and are enabled only
                // for this forced pass.
                this.ContentVerticalLayoutGroup.enabled = true;

                // Siblings must be in layout order while the canvas updates, because the vertical
                // layout group positions children by sibling index.
                AttachChildrenInLayoutOrder();
                Canvas.ForceUpdateCanvases();
                // Once positions are fixed, siblings are re-sorted for drawing; the layout group
                // is disabled right after, so this reordering moves nothing.
                AttachChildrenInRenderOrder();

                this.ContentVerticalLayoutGroup.enabled = false;
                this.ContentSizeFitter.enabled = false;

                NeedLayout = false;
                // New positions change what is in view, so the visibility pass below runs in this
                // same frame.
                NeedChildVisibilityUpdate = true;
            }


            if (NeedChildVisibilityUpdate || FocusTweenActive)
            {
                UpdateChildVisibility();
                NeedChildVisibilityUpdate = false;
            }
        }

        private void UpdateChildVisibility()
        {
            // The visible zone is measured in pixels down from the top of the content. Example: a
            // viewport of 800, a buffer of 100, a scroll range of 2000 and a normalized position
            // of 0.75 give scrollPixels 500, a zone minimum of 400 and a zone height of 1000, so
            // the zone spans 400 to 1400. A normalized position of 1 is the top, which gives
            // scrollPixels 0.
            float visibleZoneHeight = Viewport.rect.height + ChildVisibilityBuffer * 2;
            float scrollRange = ScrollRectUtils.GetScrollRangeVertical(ScrollRect);
            float scrollPixels = (1 - ScrollRect.verticalNormalizedPosition) * scrollRange;
            float visibleZoneMinY = scrollPixels - ChildVisibilityBuffer;

            // First pass: provide child visibility information.
            float childPositionInContentPanel = 0;
            for (int i = 0; i < ChildrenInLayoutOrder.Count; i++)
            {
                GameObject child = ChildrenInLayoutOrder[i];
                if (!child.activeSelf)
                {
                    continue;
                }
                
                // Converts the zone into the child's own coordinates; for example, a child whose
                // top is at 300 gets 100 to 1100.
                float localVisibleZoneMin = visibleZoneMinY - childPositionInContentPanel;
                float localVisibleZoneMax = visibleZoneMinY + visibleZoneHeight - childPositionInContentPanel;

                float childHeight = ((RectTransform)child.transform).rect.height;
                // Positions start at 0 and add each active child's height plus the layout group's
                // spacing, following ChildrenInLayoutOrder.
                childPositionInContentPanel += childHeight + ContentVerticalLayoutGroup.spacing;

                VerticalVisibilityHandler visibilityHandler = child.GetComponent<VerticalVisibilityHandler>();
                if (visibilityHandler != null)
                {
                    visibilityHandler.OnVisibilityChanged(localVisibleZoneMin, localVisibleZoneMax);
                    visibilityHandler.RelinquishInvisibleObjects();
                }
            }

            // Second pass: ask for any newly visible objects. In two parts in order to update stuff that's no longer
            // visible first, so the pool can reorder not-visible items.
            for (int i = 0; i < ChildrenInLayoutOrder.Count; i++)
            {
                GameObject child = ChildrenInLayoutOrder[i];
                if (!child.activeSelf)
                {
                    continue;
                }

                VerticalVisibilityHandler visibilityHandler = child.GetComponent<VerticalVisibilityHandler>();
                if (visibilityHandler != null)
                {
                    visibilityHandler.AcquireVisibleObjects();
                }
            }
            
            // Listeners hear this only after every active child has both released and acquired its
            // objects.
            OnVisibilityUpdated.Dispatch();
        }

        private void AttachChildrenInLayoutOrder()
        {
            // Attach children in layout order
            for (int i = 0; i < ChildrenInLayoutOrder.Count; i++)
            {
                GameObject child = ChildrenInLayoutOrder[i];
                // Moving each child to the end in list order leaves the listed children as the
                // final siblings, in exactly that order.
                child.transform.SetAsLastSibling();
            }
        }

        private void AttachChildrenInRenderOrder()
        {
            for (int i = 0; i < ChildrenInRenderOrder.Count; i++)
            {
                GameObject child = ChildrenInRenderOrder[i];
                // Same pattern for render order, because later siblings draw on top in Unity UI.
                child.transform.SetAsLastSibling();
            }
        }
    }
}
