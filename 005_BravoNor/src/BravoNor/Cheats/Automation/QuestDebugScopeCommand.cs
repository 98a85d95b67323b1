using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The Quest scope's debug entries.
	/// </summary>
	public class QuestDebugScopeCommand : DebugScopeCommand<QuestDebugEntrySetBuilder>
	{
	}
}
