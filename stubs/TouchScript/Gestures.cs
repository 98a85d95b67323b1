// Stand-in for the TouchScript input library's gestures: a tap on the object (the host's "click")
// is a tap gesture at the middle of the screen.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace TouchScript.Gestures
{
	public class Gesture : MonoBehaviour
	{
		public Vector2 ScreenPosition { get; protected set; }
	}

	public class TapGesture : Gesture, IPointerClickHandler
	{
		public event EventHandler<EventArgs> Tapped;

		public void OnPointerClick(PointerEventData eventData)
		{
			ScreenPosition = new Vector2(Screen.width / 2f, Screen.height / 2f);
			if (Tapped != null)
			{
				Tapped(this, EventArgs.Empty);
			}
		}
	}
}
