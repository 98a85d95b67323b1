/*
 * Lookup contract for quest configs by ID, with an existence check.
 */
using BravoNor.Core.Data;


namespace BravoNor.Core.Services
{
	public interface QuestDataService
	{
		bool Exists(string questId);
		QuestConfig GetQuest(string questId);
	}
}
