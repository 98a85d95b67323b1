// Stand-in for the TouchScript input library's press, long-press, pan and release gestures: the
// events the game listens to, raised by the touch manager stand-in for the touches code makes
// (the host's input has none; a "click" is a tap). Long presses are never recognized.
using System;
using UnityEngine;

namespace TouchScript.Gestures
{
	public class PressGesture : Gesture
	{
		public event EventHandler<EventArgs> Pressed;

		internal void Press(Vector2 position)
		{
			ScreenPosition = position;
			Pressed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class LongPressGesture : Gesture
	{
		public event EventHandler<EventArgs> LongPressed;
	}

	public class PanGesture : Gesture
	{
		public event EventHandler<EventArgs> PanStarted;
		public event EventHandler<EventArgs> Panned;

		internal void Pan(Vector2 position, bool started)
		{
			ScreenPosition = position;
			if (started)
			{
				PanStarted?.Invoke(this, EventArgs.Empty);
			}
			Panned?.Invoke(this, EventArgs.Empty);
		}
	}

	public class ReleaseGesture : Gesture
	{
		public event EventHandler<EventArgs> Released;

		internal void Release(Vector2 position)
		{
			ScreenPosition = position;
			Released?.Invoke(this, EventArgs.Empty);
		}
	}
}
