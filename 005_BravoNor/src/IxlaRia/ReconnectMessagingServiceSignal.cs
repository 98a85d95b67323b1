using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Signal sent to reconnect to the messaging service
	/// </summary>
	public class ReconnectMessagingServiceSignal : Signal
	{
		/// <summary>
		/// Dispatched first in the reconnect sequence when messaging is enabled.
		/// </summary>
		public ReconnectMessagingServiceSignal()
		{
		}
	}
}
