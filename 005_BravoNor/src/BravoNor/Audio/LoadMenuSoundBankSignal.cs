using strange.extensions.signal.impl;

namespace BravoNor.Audio
{
	/// <summary>
	/// Asks for the menu sound bank to be loaded.
	/// </summary>
	public class LoadMenuSoundBankSignal : Signal
	{
	}
}
