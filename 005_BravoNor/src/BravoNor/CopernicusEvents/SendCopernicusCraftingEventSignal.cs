/*
 * Signal whose single payload is one CraftingEvent instance.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class SendCopernicusCraftingEventSignal : Signal<CraftingEvent>
	{
	}
}
