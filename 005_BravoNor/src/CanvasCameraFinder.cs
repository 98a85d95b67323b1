using UnityEngine;

// Finds and sets a canvas to use its camera as the canvases world camera.
// This is important for RectTransform updating so that UI interactability works as expected.
[RequireComponent(typeof(Canvas))]
public class CanvasCameraFinder : MonoBehaviour
{
  // The set of all cameras this canvas should work with.
  [SerializeField]
  private LayerMask _cameraLayers;
  // Whether the canvas should use a camera only if it contains all of the camera layers in its culling mask.
  [SerializeField]
  private bool _mustIncludeAll;

  private void Awake()
  {
    Canvas canvas = GetComponent<Canvas>();

    // Iterate over all cameras to find matching camera layers.
    Camera[] cameras = FindObjectsOfType<Camera>();
    // The first matching camera in FindObjectsOfType order wins. If none match, worldCamera keeps
    // its value. With _mustIncludeAll set, an empty mask matches the first camera.
    for (int i = 0; i < cameras.Length; i++)
    {
      // If requiring all layers, check that the camera's layers contains all camera layers of interest.
      if (_mustIncludeAll && (cameras[i].cullingMask & _cameraLayers.value) == _cameraLayers.value)
      {
        canvas.worldCamera = cameras[i];
        break;
      }

      // If not requiring all layers, check that the camera's layers contains at least one camera layer of interest.
      if (!_mustIncludeAll && (cameras[i].cullingMask & _cameraLayers.value) != 0)
      {
        canvas.worldCamera = cameras[i];
        break;
      }
    }
  }
}
