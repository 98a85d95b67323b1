using strange.extensions.signal.impl;

namespace BravoNor.Application
{
	/// <summary>
	/// The app went to the background (true) or came back (false).
	/// </summary>
	public class AppPauseStatusChangedSignal : Signal<bool>
	{
	}
}
