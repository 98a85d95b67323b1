using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Opens the chat with the friend.
	/// </summary>
	public class ChatShowViewCommand : Command
	{
		[Inject]
		public PlayerChatController Controller { get; set; }

		[Inject]
		public FriendRecord FriendRecord { get; set; }

		public override void Execute()
		{
			Controller.ShowPlayerChatView(FriendRecord);
		}
	}
}
