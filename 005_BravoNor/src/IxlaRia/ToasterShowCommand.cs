/*
 * ToasterShowSignal carries a chat event and its friend. The command shows a toast for them
 * through ToasterController only when the player's presence allows chat toasts; otherwise the
 * event is dropped.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class ToasterShowSignal : Signal<ChatEventRecord, FriendRecord>
	{
	}

	public class ToasterShowCommand : Command
	{
		#region Dependencies

		[Inject]
		public ChatEventRecord ChatEventRecord { get; set; }

		[Inject]
		public FriendRecord FriendRecord { get; set; }

		[Inject]
		public ToasterController ToasterController { get; set; }

		[Inject]
		public IxlaRiaUser IxlaRiaUser { get; set; }

		#endregion

		public override void Execute()
		{
			if (IxlaRiaUser.PlayerPresence.CanChatToast)
			{
				ToasterController.ShowToasterView(ChatEventRecord, FriendRecord, false);
			}
		}
	}
}
