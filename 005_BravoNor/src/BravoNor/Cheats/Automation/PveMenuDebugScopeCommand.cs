using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The PvE scope's debug entries.
	/// </summary>
	public class PveMenuDebugScopeCommand : DebugScopeCommand<PveMenuDebugEntrySetBuilder>
	{
	}
}
