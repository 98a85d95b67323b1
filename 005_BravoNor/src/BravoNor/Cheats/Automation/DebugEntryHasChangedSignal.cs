using strange.extensions.signal.impl;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// Tells the open debug menu that entries changed, so it asks for them again.
	/// </summary>
	public class DebugEntryHasChangedSignal : Signal
	{
	}
}
