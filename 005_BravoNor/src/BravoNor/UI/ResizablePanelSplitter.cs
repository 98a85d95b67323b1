/*
 * Splits a container vertically between a top and a bottom panel, with this object's own rect
 * acting as the draggable bar. Only the top height is stored; the bottom height is always the
 * container height minus the top height minus the bar height. Heights change through pointer
 * drags, through timed smoothstep lerps that Update advances, and through re-clamping to the
 * minimums whenever the container height changes. A small state machine decides which of these may
 * act: a drag can start from Idle or from an interruptible lerp, but not during a
 * non-interruptible one.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.UI
{
  public class ResizablePanelSplitter : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
  {
    public RectTransform ContainingPanel;
    public RectTransform TopPanel;
    public RectTransform BottomPanel;
    public int MinTopPanelHeight;
    public int MinBottomPanelHeight;

    public bool WhenContainerIsResizedAlsoResizeTopPanel;

    public bool DisableUserInteraction = false;

    private enum SplitterMovementState
    {
      Idle,
      ManualDrag,
      AutoLerp,
      AutoLerpInterruptable
    }

    private SplitterMovementState MovementState = SplitterMovementState.Idle;
    private Vector2 InitialPointerPosition;
    private float InitialTopHeight;
    private float InitialBottomHeight;
    private float LerpStartTime;
    private float LerpEndTime;
    private float LerpStartTopHeight;
    private float LerpTargetTopHeight;

    /// <summary>
    /// The -1 start differs from a normal container height, so the first Update usually runs the
    /// constraint pass.
    /// </summary>
    private float LastFrameTotalHeight = -1.0f;

    private float GetTotalHeight()
    {
      return ContainingPanel.rect.height;
    }

    public void Update()
    {
      if (MovementState == SplitterMovementState.AutoLerp || MovementState == SplitterMovementState.AutoLerpInterruptable)
      {
        // realtimeSinceStartup ignores Time.timeScale, so lerps keep moving while the game is
        // paused.
        float now = Time.realtimeSinceStartup;
        // Normalized elapsed time clamped to 0 to 1. With a start of 10, an end of 12 and now at
        // 11, t is 0.5, and SmoothStep keeps 0.5, so the top is halfway to its target.
        float t = Mathf.Clamp((now - LerpStartTime) / (LerpEndTime - LerpStartTime), 0.0f, 1.0f);
        float lerpMod = Mathf.SmoothStep(0.0f, 1.0f, t);
        float newTopHeight = Mathf.Lerp(LerpStartTopHeight, LerpTargetTopHeight, lerpMod);

        SetTopPanelHeight(newTopHeight);

        // The frame that passes the end time still sets the height at t = 1, so the target is
        // reached before the state returns to Idle.
        if (now > LerpEndTime)
        {
          MovementState = SplitterMovementState.Idle;
        }
      }

      // Runs every frame in any state, but re-clamps only when the container height has actually
      // changed since the last check.
      if (GetTotalHeight() != LastFrameTotalHeight)
      {
        ConstrainPanelsToMinimumHeights();
        LastFrameTotalHeight = GetTotalHeight();
      }
    }


    public float GetTopHeight()
    {
      return TopPanel.sizeDelta.y;
    }

    public float GetBottomHeight()
    {
      float totalHeight = GetTotalHeight();
      float topHeight = TopPanel.sizeDelta.y;

      // For example, a total of 600, a top of 200 and a bar of 10 give a bottom of 390.
      return totalHeight - topHeight - GetSplitterHeight();
    }

    private float GetSplitterHeight()
    {
      return GetComponent<RectTransform>().rect.height;
    }

    private void ConstrainPanelsToMinimumHeights()
    {
      float totalHeight = GetTotalHeight();
      float topHeight = TopPanel.sizeDelta.y;
      float bottomHeight = GetBottomHeight();

      // The top minimum wins. The bottom minimum is enforced only when the top already meets its
      // own. With a total of 300, a bar of 10, a top of 250 and a bottom minimum of 100, the
      // bottom is 40, so the top becomes 190.
      if (topHeight < MinTopPanelHeight)
      {
        topHeight = MinTopPanelHeight;
      }
      else if (bottomHeight < MinBottomPanelHeight)
      {
        topHeight = totalHeight - MinBottomPanelHeight - GetSplitterHeight();
      }

      SetTopPanelHeight(topHeight);
    }

    public void LerpTopToSize(float topSize, float time, bool interruptable)
    {
      // The lerp always starts from the current top height, wherever a previous lerp or drag left
      // it.
      LerpStartTopHeight = TopPanel.sizeDelta.y;
      LerpTargetTopHeight = topSize;
      LerpStartTime = Time.realtimeSinceStartup;
      LerpEndTime = LerpStartTime + time;

      MovementState = interruptable ? SplitterMovementState.AutoLerpInterruptable : SplitterMovementState.AutoLerp;
    }

    public void LerpBottomToSize(float bottomSize, float time, bool interruptable)
    {
      LerpStartTopHeight = TopPanel.sizeDelta.y;
      // The bottom target is turned into the matching top height, because only the top height is
      // interpolated.
      LerpTargetTopHeight = GetTotalHeight() - bottomSize - GetSplitterHeight();
      LerpStartTime = Time.realtimeSinceStartup;
      LerpEndTime = LerpStartTime + time;

      MovementState = interruptable ? SplitterMovementState.AutoLerpInterruptable : SplitterMovementState.AutoLerp;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
      // Presses are ignored during a non-interruptible lerp; an interruptible lerp is cancelled by
      // switching to ManualDrag.
      if (MovementState != SplitterMovementState.Idle && MovementState != SplitterMovementState.AutoLerpInterruptable)
      {
        return;
      }

      if (DisableUserInteraction)
      {
        return;
      }

      // The press position and both heights are saved, so each drag event measures from the press
      // point rather than adding up small steps.
      RectTransformUtility.ScreenPointToLocalPointInRectangle(ContainingPanel, eventData.position, eventData.pressEventCamera, out InitialPointerPosition);
      InitialTopHeight = GetTopHeight();
      InitialBottomHeight = GetBottomHeight();

      MovementState = SplitterMovementState.ManualDrag;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
      // Only ends a manual drag; a lerp running at release time is left alone.
      if (MovementState == SplitterMovementState.ManualDrag)
      {
        MovementState = SplitterMovementState.Idle;
      }
    }

    public void OnDrag(PointerEventData eventData)
    {
      if (MovementState != SplitterMovementState.ManualDrag)
      {
        return;
      }

      if (DisableUserInteraction)
      {
        return;
      }

      Vector2 localPointerPosition;
      RectTransformUtility.ScreenPointToLocalPointInRectangle(ContainingPanel, eventData.position, eventData.pressEventCamera, out localPointerPosition);

      Vector2 delta = localPointerPosition - InitialPointerPosition;

      // In the container's local space, y grows upward, so moving the pointer up shrinks the top.
      // A start top of 200 with the pointer 30 higher gives 170, and the bottom grows by 30.
      float newTopHeight = InitialTopHeight - delta.y;
      float newBottomHeight = InitialBottomHeight + delta.y;

      // Uses the same priority as ConstrainPanelsToMinimumHeights: the top minimum first, then the
      // bottom minimum.
      if (newTopHeight < MinTopPanelHeight)
      {
        newTopHeight = MinTopPanelHeight;
      }
      else if (newBottomHeight < MinBottomPanelHeight)
      {
        newBottomHeight = MinBottomPanelHeight;
        newTopHeight = GetTotalHeight() - newBottomHeight - GetSplitterHeight();
      }

      SetTopPanelHeight(newTopHeight);
    }

    private void SetTopPanelHeight(float newTopHeight)
    {
      // Only the y of sizeDelta changes; the bottom panel is then resized to fill what remains.
      TopPanel.sizeDelta = new Vector2(TopPanel.sizeDelta.x, newTopHeight);

      float totalHeight = GetTotalHeight();
      float newBottomHeight = totalHeight - newTopHeight - GetSplitterHeight();
      BottomPanel.sizeDelta = new Vector2(BottomPanel.sizeDelta.x, newBottomHeight);
    }
  }
}
