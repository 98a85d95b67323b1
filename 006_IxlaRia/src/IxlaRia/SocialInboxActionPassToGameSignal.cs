using strange.extensions.command.impl;

namespace IxlaRia
{
	//The Sender is signalling the Game to handle this action
	public class SocialInboxActionPassToGameSignal : strange.extensions.signal.impl.Signal<string, InboxAction> {}
}
