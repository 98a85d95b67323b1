using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The Draper scope's debug entries.
	/// </summary>
	public class DraperDebugScopeCommand : DebugScopeCommand<DraperDebugEntrySetBuilder>
	{
	}
}
