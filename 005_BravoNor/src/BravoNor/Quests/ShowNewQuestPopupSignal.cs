using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
	/// <summary>
	/// The quest newly offered to the player.
	/// </summary>
	public class ShowNewQuestPopupSignal : Signal<string>
	{
	}
}
