using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Signal sent when the messaging service reconnect succeeded
	/// </summary>
	public class MessagingServiceReconnectedSignal : Signal
	{
		/// <summary>
		/// Bound as a singleton. The reconnect sequence advances when it is dispatched.
		/// </summary>
		public MessagingServiceReconnectedSignal()
		{
		}
	}
}
