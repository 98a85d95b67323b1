/*
 * Configures a quest event with id UseCrafting whose goal is simply the configured Count.
 */
using BravoNor.Core.Annotations;

namespace BravoNor.Core.Data
{
	public class UseCraftingQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly]
		public int Count;

		public override int GetGoal()
		{
			return Count;
		}

		public UseCraftingQuestEventConfig()
		{
			EventId = "UseCrafting";
		}
	}
}
