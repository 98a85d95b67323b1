using BravoNor.Utilities;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The asset bundle scope's debug entries.
	/// </summary>
	public class AssetBundleDebugScopeCommand : DebugScopeCommand<AssetBundleDebugEntrySetBuilder>
	{
	}
}
