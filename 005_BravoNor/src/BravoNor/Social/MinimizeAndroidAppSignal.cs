using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// The player confirmed leaving the app with the back button.
	/// </summary>
	public class MinimizeAndroidAppSignal : Signal
	{
	}
}
