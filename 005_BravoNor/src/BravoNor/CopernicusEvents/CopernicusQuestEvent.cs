using static BravoNor.Engine.Data.QuestProgression;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// A quest that changed state for the player: offered (Active) or completed.
	/// </summary>
	public class CopernicusQuestEvent
	{
		public string QuestId;
		public ProgressionState State;
	}
}
