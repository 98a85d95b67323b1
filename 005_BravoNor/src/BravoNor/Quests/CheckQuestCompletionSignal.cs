using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
	/// <summary>
	/// The quest to check for completion, and whether its completion popup waits for a tap.
	/// </summary>
	public class CheckQuestCompletionSignal : Signal<string, bool>
	{
	}
}
