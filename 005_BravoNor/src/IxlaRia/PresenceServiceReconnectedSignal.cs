using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Signal sent when the presence service reconnect succeeded
	/// </summary>
	public class PresenceServiceReconnectedSignal : Signal
	{
		/// <summary>
		/// Bound as a singleton. The reconnect sequence advances when it is dispatched.
		/// </summary>
		public PresenceServiceReconnectedSignal()
		{
		}
	}
}
