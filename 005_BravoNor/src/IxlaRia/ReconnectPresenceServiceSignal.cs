using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Signal sent to reconnect to the presence service
	/// </summary>
	public class ReconnectPresenceServiceSignal : Signal
	{
		/// <summary>
		/// Dispatched by the reconnect sequence, and again by the controller after each failed
		/// attempt.
		/// </summary>
		public ReconnectPresenceServiceSignal()
		{
		}
	}
}
