/*
 * Writes each animation sample into the chosen local-scale axes and leaves the others at their
 * current value; a sample of 0.5 with only X and Y enabled gives (0.5, 0.5, z).
 */
using UnityEngine;

namespace BravoNor.UI
{
  public class ScalePropertyAnimator : SimplePropertyAnimator
  {
    public bool ApplyToX = true;
    public bool ApplyToY = true;
    public bool ApplyToZ = true;

    protected override void UpdateProperty(GameObject targetGameObject, float animationSample)
    {
      Vector3 newScale = targetGameObject.transform.localScale;
      if (ApplyToX)
      {
        newScale.x = animationSample;
      }

      if (ApplyToY)
      {
        newScale.y = animationSample;
      }

      if (ApplyToZ)
      {
        newScale.z = animationSample;
      }

      targetGameObject.transform.localScale = newScale;
    }
  }
}
