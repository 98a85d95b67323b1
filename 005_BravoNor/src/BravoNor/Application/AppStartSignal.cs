using strange.extensions.signal.impl;

namespace BravoNor.Application
{
	/// <summary>
	/// Sent once by the app context when it launches; starts the app.
	/// </summary>
	public class AppStartSignal : Signal
	{
	}
}
