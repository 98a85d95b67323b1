using strange.extensions.signal.impl;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// Asks every debug scope for its entries; each answers with AddDebugEntriesSignal.
	/// </summary>
	public class RequestDebugEntriesSignal : Signal
	{
	}
}
