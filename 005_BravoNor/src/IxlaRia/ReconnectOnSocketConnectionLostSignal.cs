using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Signal the default mediators send when the socket connection is lost
	/// </summary>
	public class ReconnectOnSocketConnectionLostSignal : Signal
	{
		/// <summary>
		/// Bound to ReconnectOnSocketConnectionLostCommand, which checks the social system setting
		/// first.
		/// </summary>
		public ReconnectOnSocketConnectionLostSignal()
		{
		}
	}
}
