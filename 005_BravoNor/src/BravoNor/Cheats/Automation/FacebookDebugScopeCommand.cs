using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The Facebook scope's debug entries.
	/// </summary>
	public class FacebookDebugScopeCommand : DebugScopeCommand<FacebookDebugEntrySetBuilder>
	{
	}
}
