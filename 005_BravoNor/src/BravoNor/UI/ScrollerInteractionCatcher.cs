using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.UI
{
	/// <summary>
	/// Reports the user starting to drag a scroll view and tapping on it.
	/// </summary>
	public class ScrollerInteractionCatcher : MonoBehaviour, IBeginDragHandler, IPointerClickHandler
	{
		public Signal<PointerEventData> OnScrollBegin = new Signal<PointerEventData>();
		public Signal<PointerEventData> OnTapped = new Signal<PointerEventData>();

		public void OnBeginDrag(PointerEventData eventData)
		{
			OnScrollBegin.Dispatch(eventData);
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			OnTapped.Dispatch(eventData);
		}
	}
}
