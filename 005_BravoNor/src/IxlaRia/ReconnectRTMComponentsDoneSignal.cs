using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Signal sent when reconnecting of all RTM components is done
	/// </summary>
	public class ReconnectRTMComponentsDoneSignal : Signal
	{
		/// <summary>
		/// Always the last entry in the reconnect sequence. Its command clears the reconnecting
		/// flag.
		/// </summary>
		public ReconnectRTMComponentsDoneSignal()
		{
		}
	}
}
