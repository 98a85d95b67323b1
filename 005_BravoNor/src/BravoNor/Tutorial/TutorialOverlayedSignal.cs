using strange.extensions.signal.impl;

namespace BravoNor.Tutorial
{
	/// <summary>
	/// A tutorial overlay has come up over the current screen.
	/// </summary>
	public class TutorialOverlayedSignal : Signal
	{
	}
}
