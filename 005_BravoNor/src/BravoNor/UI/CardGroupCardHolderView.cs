/*
 * Exposes an AttachPoint RectTransform, set in the inspector, on a card holder.
 */
using UnityEngine;

namespace BravoNor.UI
{
    public class CardGroupCardHolderView : MonoBehaviour
    {
        public RectTransform AttachPoint;
    }
}
