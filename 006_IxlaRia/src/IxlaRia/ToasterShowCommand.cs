/*
 * Defines a signal carrying a chat event and a friend record, and the command it triggers. The
 * command hands both to the toaster controller only when the player's presence allows chat toasts.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.command.impl;


namespace IxlaRia
{
	public class ToasterShowSignal : Signal<ChatEventRecord, FriendRecord>{}
	
	public class ToasterShowCommand : Command
	{
		[Inject]
		public ChatEventRecord ChatEventRecord {get; set; }
		
		[Inject]
		public FriendRecord FriendRecord {get; set; }
		
		[Inject]
		public ToasterController ToasterController {get;set;}
		
		[Inject]
		public IxlaRiaUser IxlaRiaUser {get;set;}
		
		public override void Execute ()
		{
			if(IxlaRiaUser.PlayerPresence.CanChatToast)
			{
				ToasterController.ShowToasterView(ChatEventRecord, FriendRecord);
			}
		}
	}
}
