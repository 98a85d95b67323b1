/*
 * Layout controller that moves this RectTransform's horizontal anchors so it sits next to other
 * elements. Left places the min anchor just past the left object's right edge, Right places the
 * max anchor just before the right object's left edge, and Middle does both. It works inside
 * Unity's layout rebuild: enabling or resizing marks the layout dirty, and the rebuild calls
 * SetLayoutHorizontal, which runs UpdateRect. Vertical layout is left unchanged, and
 * ExecuteInEditMode makes it run in the editor as well.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.UI
{
  [RequireComponent(typeof (RectTransform))]
  [ExecuteInEditMode]
  public class AnchorToBehaviour : UIBehaviour, ILayoutSelfController
  {
    public enum PositionTarget
    {
      Left,
      Middle,
      Right
    }

    public PositionTarget Position;

    private RectTransform RectTransform;
    public RectTransform LeftObjectRectTransform;
    public RectTransform RightObjectRectTransform;
    public RectTransform ParentRectTransform;
    private bool ContainsAspectRatioFilter;

    protected override void Awake()
    {
      base.Awake();
      RectTransform = GetComponent<RectTransform>();
    }

    protected override void OnEnable()
    {
      SetDirty();
      // AspectRatioFitter presence is only checked on enable, so a fitter added later takes effect
      // after the component is re-enabled.
      ContainsAspectRatioFilter = GetComponent<AspectRatioFitter>() != null;
    }

    protected override void OnRectTransformDimensionsChange()
    {
      SetDirty();
    }

    private void SetDirty()
    {
      if (!IsActive())
        return;
      LayoutRebuilder.MarkLayoutForRebuild(transform as RectTransform);
    }

    public void SetLayoutHorizontal()
    {
      UpdateRect();
    }

    public void SetLayoutVertical()
    {
    }

    private void UpdateRect()
    {
      // The first parent found is cached in ParentRectTransform, so later reparenting is not seen
      // unless the field is cleared.
      var rectTransform = ParentRectTransform ?? RectTransform.parent as RectTransform;
      ParentRectTransform = rectTransform;
      
      if (rectTransform == null)
        return;

      Rect parentRect = rectTransform.rect;

      switch (Position)
      {
        // Left needs LeftObjectRectTransform, Right needs RightObjectRectTransform, and Middle
        // needs both assigned.
        case PositionTarget.Left:
          MoveToLeft(parentRect, LeftObjectRectTransform);
          break;
        case PositionTarget.Middle:
          MoveToLeft(parentRect, LeftObjectRectTransform);
          MoveToRight(parentRect, RightObjectRectTransform);
          break;
        case PositionTarget.Right:
          MoveToRight(parentRect, RightObjectRectTransform);
          break;
        default:
          // Any value outside the three enum cases throws.
          throw new ArgumentOutOfRangeException();
      }
    }

    private void MoveToRight(Rect parentRect, RectTransform objRectTransform)
    {
      Rect rect = objRectTransform.rect;
      // Example: rect.xMin -50, parent width 500, object anchorMin.x 1 gives |50/500 - 1| = 0.9,
      // so anchorMax.x becomes 0.9.
      float width = Mathf.Abs(Mathf.Abs(rect.xMin) / parentRect.width - objRectTransform.anchorMin.x);
      RectTransform.anchorMax = new Vector2(width, RectTransform.anchorMax.y);
      // a kind of a hack to support BestFit aspect ratio correctly.
      if(ContainsAspectRatioFilter)
        RectTransform.anchorMin = new Vector2(RectTransform.anchorMax.x, RectTransform.anchorMin.y);
    }

    private void MoveToLeft(Rect parentRect, RectTransform objRectTransform)
    {
      Rect rect = objRectTransform.rect;
      // Example: rect.xMax 50, parent width 500, object anchorMin.x 0 gives 50/500 + 0 = 0.1, so
      // anchorMin.x becomes 0.1.
      float width = Mathf.Abs(Mathf.Abs(rect.xMax) / parentRect.width) + objRectTransform.anchorMin.x;
      RectTransform.anchorMin = new Vector2(width, RectTransform.anchorMin.y);
      // a kind of a hack to support BestFit aspect ratio correctly.
      if (ContainsAspectRatioFilter)
        RectTransform.anchorMax = new Vector2(RectTransform.anchorMin.x, RectTransform.anchorMax.y);
    }
  }
}
