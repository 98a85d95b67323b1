using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// Asks for the sound event to be played.
	/// </summary>
	public class GenericSoundSignal : Signal<GenericSoundData>
	{
	}
}
