/*
 * Accepts a friend invitation on the server. On success it moves the matching record from the
 * invitations database to the friends database, subscribes to that friend's presence updates and
 * dispatches the new invitation count. The move is skipped when either database or the record is
 * missing, but status is still Success.
 */
using System;
using IxlaRia;

namespace NimbleCommands
{
	public class NimbleCommand_Invitation_Accept : NimbleCommand
	{
		private string friendUserId;

		public NimbleCommand_Invitation_Accept (string userId) : base ()
		{
			this.friendUserId = userId;
		}

		protected override void StartCommand ()
		{
			AcceptInvitation (friendUserId);
		}

		public void AcceptInvitation (string userId)
		{
			if (!NimbleNexus.IsReady)
			{
				status = "NimbleNotReady";
				OnDone();
				return;
			}
			
			NimbleFriends.AcceptInvitation(userId, AcceptInvitationCallback);
		}

		private void AcceptInvitationCallback(NimbleBridge_Error error)
		{
			// Both a null error and an error whose IsNull is true count as success.
			if(error != null && !error.IsNull())
			{
				IxlaRiaLog.LogError("==> Accept Invitation Error: " + error.GetReason());

				status = Carrot.CommandStatus.Fail;
				OnDone();
				return;
			}
			IxlaRiaLog.Log ("=> Successfully accepted invitation");

			CopyFriendRecordFromInvitationsToFriendsDatabase();

			status = Carrot.CommandStatus.Success;
			OnDone();
		}

		private void CopyFriendRecordFromInvitationsToFriendsDatabase()
		{
			FriendsDatabase invitesDb = this.GetInvitationsDatabase();
			FriendsDatabase friendsDb = this.GetFriendsDatabase();
			
			if(invitesDb != null && friendsDb != null)
			{
				// Look up the friend the player just accepted
				FriendRecord acceptedFriendRecord = invitesDb.GetRecordForPersonaId(friendUserId);
				if(acceptedFriendRecord != null)
				{
					// Copy info and add to friends DB
					NimblePresence.SubscribeToUserPresenceUpdates(new System.Collections.Generic.List<string>{acceptedFriendRecord.PersonaId});
					// The record is added to friends before it is removed from invitations. The
					// count is dispatched after removal, so 3 pending invites become 2.
					friendsDb.Add(acceptedFriendRecord);

					// Removed from invitations DB
					invitesDb.Remove(acceptedFriendRecord);

					// Update view
					IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnNumberOfInvitesChangedSignal, int>(invitesDb.FriendRecords.Count);
				}
			}
		}
	}
}
