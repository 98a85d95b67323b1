using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Deletes an inbox message.
	/// </summary>
	public class InboxDeleteMessageSignal : Signal<InboxRecord>
	{
	}
}
