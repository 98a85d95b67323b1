/*
 * Signal whose listeners receive an InboxRecord and an InboxAction.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class InboxMessageActionSignal : Signal<InboxRecord, InboxAction>
	{
	}
}
