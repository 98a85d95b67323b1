/*
 * Carries the friend record that is to be removed.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class FriendRemoveSignal : Signal<FriendRecord>
	{
	}
}
