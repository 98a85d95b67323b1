using strange.extensions.signal.impl;

namespace BravoNor.LocalDataStore
{
	/// <summary>
	/// Asks for the device's local data to be cleared.
	/// </summary>
	public class ClearLocalDataSignal : Signal
	{
	}
}
