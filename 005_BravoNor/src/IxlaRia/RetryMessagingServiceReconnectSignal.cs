using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Signal to retry to connect to the messaging service after a certain delay
	/// </summary>
	public class RetryMessagingServiceReconnectSignal : Signal
	{
		/// <summary>
		/// Bound to RetryReconnectMessagingServiceCommand, which restarts the whole sequence after
		/// a delay.
		/// </summary>
		public RetryMessagingServiceReconnectSignal()
		{
		}
	}
}
