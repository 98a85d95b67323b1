using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The Performance scope's debug entries.
	/// </summary>
	public class PerformanceDebugScopeCommand : DebugScopeCommand<PerformanceDebugEntrySetBuilder>
	{
	}
}
