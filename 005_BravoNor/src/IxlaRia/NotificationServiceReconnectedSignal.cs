using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Signal sent when the notification service reconnect succeeded
	/// </summary>
	public class NotificationServiceReconnectedSignal : Signal
	{
		/// <summary>
		/// Bound as a singleton. The reconnect sequence advances when it is dispatched.
		/// </summary>
		public NotificationServiceReconnectedSignal()
		{
		}
	}
}
