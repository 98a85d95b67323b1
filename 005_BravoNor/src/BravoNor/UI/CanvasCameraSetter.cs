/*
 * On Awake, fills in a canvas's camera and sorting layer only where they are still unset.
 * worldCamera becomes Camera.main if empty, and the sorting layer id mapped from Layer is applied
 * only if the current id is 0. Values already set in the scene or prefab are left alone.
 * GetLayerId exposes the same mapping to other code.
 */
using UnityEngine;

namespace BravoNor.UI
{
  [RequireComponent(typeof(Canvas))]
  public class CanvasCameraSetter : MonoBehaviour
  {
    /// <summary>
    /// Fixed sorting-layer ids returned by GetLayerIdForCanvasLayer; each must match a sorting
    /// layer defined in the project.
    /// </summary>
    private const int CANVAS_UI_SCREEN_SORTING_LAYER_ID = -719915593;
    private const int CANVAS_UI_SCREEN_HUD_SORTING_LAYER_ID = 1126881937;
    private const int CANVAS_UI_MODAL_POPUP_SORTING_LAYER_ID = 1915788571;
    private const int CANVAS_UI_TOP_HUD_SORTING_LAYER_ID = 432873043;
    private const int CANVAS_UI_DEFAULT_SORTING_LAYER_ID = 0;
    private const int MODAL_POPUP_LAYER_ID = 9;
    public CanvasLayer Layer;
    public bool ForceSetLayerOnChildren = true;


    public enum CanvasLayer
    {
      UIScreen, // CANVAS_UI_SCREEN_SORTING_LAYER_ID
      UIScreenHud, // CANVAS_UI_SCREEN_HUD_SORTING_LAYER_ID
      UIModalPopup, // CANVAS_UI_MODAL_POPUP_SORTING_LAYER_ID
      UITopHud, // CANVAS_UI_TOP_HUD_SORTING_LAYER_ID
      Default, // CANVAS_UI_DEFAULT_SORTING_LAYER_ID
      /// <summary>
      /// QuestPopup shares the modal popup sorting layer id.
      /// </summary>
      QuestPopup // CANVAS_UI_MODAL_POPUP_SORTING_LAYER_ID
    }

    public void Awake ()
    {
      Canvas canvas = GetComponent<Canvas>();
      
      // Camera.main is null when no camera is tagged MainCamera; the canvas then keeps a null
      // worldCamera.
      Camera camera = Camera.main;
      
      int layerId = GetLayerIdForCanvasLayer(Layer);

      if (canvas.worldCamera == null)
      {
        canvas.worldCamera = camera;
      }

      // 0 is the id of Unity's Default sorting layer, so only canvases still on Default are
      // reassigned; Layer set to Default maps to 0 and changes nothing.
      if (canvas.sortingLayerID == 0)
      {
        canvas.sortingLayerID = layerId;
      }
    }

    public int GetLayerId ()
    {
      return GetLayerIdForCanvasLayer(Layer);
    }

    int GetLayerIdForCanvasLayer (CanvasLayer layer)
    {
      switch (layer)
      {
      case CanvasLayer.UIScreen:
        return CANVAS_UI_SCREEN_SORTING_LAYER_ID;
      case CanvasLayer.UIScreenHud:
        return CANVAS_UI_SCREEN_HUD_SORTING_LAYER_ID;
      case CanvasLayer.UIModalPopup:
        return CANVAS_UI_MODAL_POPUP_SORTING_LAYER_ID;
      case CanvasLayer.UITopHud:
        return CANVAS_UI_TOP_HUD_SORTING_LAYER_ID;
      case CanvasLayer.Default:
        return CANVAS_UI_DEFAULT_SORTING_LAYER_ID;
      case CanvasLayer.QuestPopup:
        return CANVAS_UI_MODAL_POPUP_SORTING_LAYER_ID;
      }

      // Reached only by an enum value outside the declared cases, which falls back to the Default
      // layer id.
      return 0;
    }
  }
}
