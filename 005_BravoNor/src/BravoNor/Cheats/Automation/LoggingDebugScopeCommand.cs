using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The Logging scope's debug entries.
	/// </summary>
	public class LoggingDebugScopeCommand : DebugScopeCommand<LoggingDebugEntrySetBuilder>
	{
	}
}
