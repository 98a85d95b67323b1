using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// Sends the messages waiting for the friend's chat channel, once the channel is there.
	/// </summary>
	public class ChatSendPendingMessagesCommand : Command
	{
		[Inject]
		public FriendRecord Friend { get; set; }

		[Inject]
		public ChannelMessageSendSignal ChannelMessageSendSignal { get; set; }

		public override void Execute()
		{
			if (Friend.ChatChannel == null)
			{
				return;
			}
			foreach (string message in Friend.ChatChannelPendingMessages.TakeMessages())
			{
				ChannelMessageSendSignal.Dispatch(Friend, message);
			}
		}
	}
}
