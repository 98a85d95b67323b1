using strange.extensions.signal.impl;

namespace BravoNor.HeroSelect
{
	/// <summary>
	/// The player has settled on the hero and deck in GameConfig.PlayerSelectionData.
	/// </summary>
	public class FinalizeDeckSignal : Signal
	{
	}
}
