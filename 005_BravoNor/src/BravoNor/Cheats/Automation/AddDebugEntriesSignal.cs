using BravoNor.Utilities;
using strange.extensions.signal.impl;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// Carries a scope's entries: a node named after the scope, the entries its children.
	/// </summary>
	public class AddDebugEntriesSignal : Signal<DebugEntryNode>
	{
	}
}
