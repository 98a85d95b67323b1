using strange.extensions.signal.impl;

namespace BravoNor.SplashScreen
{
	/// <summary>
	/// Asks for the screen that follows the splash screen and its prologue.
	/// </summary>
	public class ShowWhateverIsAfterTheSplashScreenSignal : Signal
	{
	}
}
