// Stand-in for the TouchScript input library's press, long-press, pan and release gestures: the
// events the game listens to. The host's input has no touches to drive them (a "click" is a tap).
using System;

namespace TouchScript.Gestures
{
	public class PressGesture : Gesture
	{
		public event EventHandler<EventArgs> Pressed;
	}

	public class LongPressGesture : Gesture
	{
		public event EventHandler<EventArgs> LongPressed;
	}

	public class PanGesture : Gesture
	{
		public event EventHandler<EventArgs> PanStarted;
		public event EventHandler<EventArgs> Panned;
	}

	public class ReleaseGesture : Gesture
	{
		public event EventHandler<EventArgs> Released;
	}
}
