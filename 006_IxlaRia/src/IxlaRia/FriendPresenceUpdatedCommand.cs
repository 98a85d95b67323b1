using strange.extensions.command.impl;

namespace IxlaRia
{
	/// <summary>
	/// A friend's presence came in: the friend came online or went offline.
	/// </summary>
	public class FriendPresenceUpdatedCommand : Command
	{
		[Inject]
		public FriendRecord Friend { get; set; }

		[Inject]
		public FriendCameOnlineSignal FriendCameOnlineSignal { get; set; }

		[Inject]
		public FriendWentOfflineSignal FriendWentOfflineSignal { get; set; }

		public override void Execute()
		{
			if (Friend.PresenceStatus.IsOnline)
			{
				FriendCameOnlineSignal.Dispatch(Friend);
			}
			else
			{
				FriendWentOfflineSignal.Dispatch(Friend);
			}
		}
	}
}
