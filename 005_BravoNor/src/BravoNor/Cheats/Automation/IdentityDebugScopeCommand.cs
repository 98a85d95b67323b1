using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The Identity scope's debug entries.
	/// </summary>
	public class IdentityDebugScopeCommand : DebugScopeCommand<IdentityDebugEntrySetBuilder>
	{
	}
}
