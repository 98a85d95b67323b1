using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Signal sent to initiate reconnect process for RTM Components
	/// </summary>
	public class InitiateReconnectServicesSignal : Signal
	{
		/// <summary>
		/// Dispatched by the controller on connection loss and again on every messaging retry.
		/// </summary>
		public InitiateReconnectServicesSignal()
		{
		}
	}
}
