using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
	/// <summary>
	/// The quest completed, and whether its popup waits for a tap.
	/// </summary>
	public class ShowQuestCompletePopupSignal : Signal<string, bool>
	{
	}
}
