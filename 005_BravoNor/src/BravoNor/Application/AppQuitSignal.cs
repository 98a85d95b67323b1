using strange.extensions.signal.impl;

namespace BravoNor.Application
{
	/// <summary>
	/// The app is quitting.
	/// </summary>
	public class AppQuitSignal : Signal
	{
	}
}
