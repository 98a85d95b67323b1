/*
 * Relays Unity EventSystem pointer and drag callbacks on this game object to public strange
 * Signals, one signal per callback, passing the PointerEventData through unchanged, so other code
 * can subscribe to the signals instead of implementing the handler interfaces itself. The
 * callbacks only arrive when the object can be hit by a raycaster on an EventSystem.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.PackOpening
{
	/// <summary>
	/// Implementing IDragHandler is what makes this object the drag target, which begin and end
	/// drag events also require; clicks arrive only when the pointer is released over the object it
	/// went down on.
	/// </summary>
	public class PackTouchHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler,
		IPointerClickHandler
	{
		public Signal<PointerEventData> PointerDownEvent = new Signal<PointerEventData>();
		public Signal<PointerEventData> PointerUpEvent = new Signal<PointerEventData>();
		public Signal<PointerEventData> PointerClickEvent = new Signal<PointerEventData>();

		public Signal<PointerEventData> BeginDragEvent = new Signal<PointerEventData>();
		public Signal<PointerEventData> EndDragEvent = new Signal<PointerEventData>();
		public Signal<PointerEventData> DragEvent = new Signal<PointerEventData>();

		public void OnPointerDown(PointerEventData eventData)
		{
			PointerDownEvent.Dispatch(eventData);
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			PointerUpEvent.Dispatch(eventData);
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			PointerClickEvent.Dispatch(eventData);
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			BeginDragEvent.Dispatch(eventData);
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			EndDragEvent.Dispatch(eventData);
		}

		public void OnDrag(PointerEventData eventData)
		{
			DragEvent.Dispatch(eventData);
		}
	}
}
