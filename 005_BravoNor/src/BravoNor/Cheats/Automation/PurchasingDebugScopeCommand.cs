using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The Purchasing scope's debug entries.
	/// </summary>
	public class PurchasingDebugScopeCommand : DebugScopeCommand<PurchasingDebugEntrySetBuilder>
	{
	}
}
