/*
 * Signal whose single payload is one CopernicusEcommEvent instance.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class SendCopernicusEcommEventSignal : Signal<CopernicusEcommEvent>
	{
	}
}
