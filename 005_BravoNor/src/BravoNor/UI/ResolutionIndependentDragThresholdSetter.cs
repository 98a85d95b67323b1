using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.UI
{
  // Sets Unity's default pixel drag threshold to a value independent
  // of screen resolution, or falls back to a fixed number in case of
  // errors
  public class ResolutionIndependentDragThresholdSetter : MonoBehaviour
  {
    public float DragThresholdInInches;
    public int FallbackDragThresholdInPixels;

    public void Awake()
    {
      float dpi = Screen.dpi;

      int dragThreshold;
      // Screen.dpi is 0 when the platform cannot report it. For example, 0.1 inch at 326 dpi gives
      // 32 pixels after truncation.
      if (dpi > 0)
      {
        dragThreshold = (int)(DragThresholdInInches * dpi);
      }
      else
      {
        dragThreshold = FallbackDragThresholdInPixels;
      }

      // EventSystem.current must already exist at Awake, or this line throws.
      EventSystem.current.pixelDragThreshold = dragThreshold;
    }
  }
}
