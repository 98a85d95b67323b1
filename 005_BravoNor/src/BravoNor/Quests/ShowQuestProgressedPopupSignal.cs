using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
	/// <summary>
	/// The quest progressed, and whether its popup waits for a tap.
	/// </summary>
	public class ShowQuestProgressedPopupSignal : Signal<string, bool>
	{
	}
}
