using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// Asks for the battle of GameConfig's progression node. No PvE battle is in this build:
	/// nothing answers it yet.
	/// </summary>
	public class ShowGameSignal : Signal
	{
	}
}
