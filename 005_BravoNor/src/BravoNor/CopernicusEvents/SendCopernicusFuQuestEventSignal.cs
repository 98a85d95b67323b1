/*
 * Signal whose single payload is one CopernicusFuQuestEvent instance.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class SendCopernicusFuQuestEventSignal : Signal<CopernicusFuQuestEvent>
	{
	}
}
