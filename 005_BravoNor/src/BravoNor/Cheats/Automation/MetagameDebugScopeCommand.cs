using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The Metagame scope's debug entries.
	/// </summary>
	public class MetagameDebugScopeCommand : DebugScopeCommand<MetagameDebugEntrySetBuilder>
	{
	}
}
