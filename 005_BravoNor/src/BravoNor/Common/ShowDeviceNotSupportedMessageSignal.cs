using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// Sent when the device is not supported; the start stops there.
	/// </summary>
	public class ShowDeviceNotSupportedMessageSignal : Signal
	{
	}
}
