/*
 * Carries the friend record whose presence has just been updated.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class FriendPresenceUpdatedSignal : Signal<FriendRecord>
	{
	}
}
