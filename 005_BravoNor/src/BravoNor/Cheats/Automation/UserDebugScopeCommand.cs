using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The User scope's debug entries.
	/// </summary>
	public class UserDebugScopeCommand : DebugScopeCommand<UserDebugEntrySetBuilder>
	{
	}
}
