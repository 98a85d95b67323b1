/*
 * Replaces the invitations database with the first page of inbound friend invitations. Each invite
 * stored raises FriendInviteReceivedSignal, and the invite count and a fetched signal are then
 * dispatched. The command succeeds whenever the fetch has no error, even if no invitations
 * database exists, and calls OnDone once at the end of the callback.
 */
using System.Collections.Generic;

using Carrot;
using IxlaRia;
using UnityEngine;
using UnityEngine.Serialization;
using SimpleJSON;

namespace NimbleCommands
{	
	/// <summary>
	/// Nimble command update invitations database
	/// </summary>
    public class NimbleCommand_UpdateInvitationsDatabase : NimbleCommand
	{
        /// <summary>
        /// Caps the single page that is fetched at 10 invitations.
        /// </summary>
        private const int MaxInvitationsAllowed = 10;

		public NimbleCommand_UpdateInvitationsDatabase () : base()
		{
        }
		
		protected override void StartCommand()
		{
			FetchInvitationsList(0, MaxInvitationsAllowed);
        }

        #region Nimble_Friends

        /// <summary>
        /// Fetch the Invitation Friends List
        /// </summary>
        public void FetchInvitationsList(int startIndex, int count)
        {
            NimbleFriends.FetchInboundInvitations(startIndex, count, FetchInboundInvitationsCallback);
        }


        /// <summary>
        /// Fetch Inbound Invitations Callback
        /// </summary>
        void FetchInboundInvitationsCallback(int startIndex, int countRequested, int count, NimbleBridge_FriendsUser[] users, NimbleBridge_Error error)
        {
            IxlaRiaLog.Log("Handling response in FetchInboundInvitationsCallback");
            // Success is decided by IsNull() alone.
            if (error.IsNull())
            {
                FriendsDatabase invitationsDatabase = GetInvitationsDatabase();
                if (invitationsDatabase != null)
                {
                    // The listener is attached only around Clear and Add, so the signal fires for
                    // invites added by this refresh.
                    invitationsDatabase.FriendAddedSignal.AddListener(FriendInviteAdded);
                    // Clearing first makes the database mirror the fetched page instead of adding
                    // to earlier results.
                    invitationsDatabase.Clear();
                    invitationsDatabase.Add(users);
                    // The count is the number of invitations returned, up to the page size.
                    IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnNumberOfInvitesChangedSignal, int>(users.Length);
                    invitationsDatabase.FriendAddedSignal.RemoveListener(FriendInviteAdded);
                    IxlaRiaWrapper.Instance.Cheat_UpdateInvitationsDisplay();
                    IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignal<OnInvitesFetchedSignal>();
                }
                // Set outside the database check, so a missing database still counts as success.
                status = CommandStatus.Success;
            }
            else
            {
                IxlaRiaLog.LogError("FetchInboundInvitaions failed due to " + error.GetReason());
                status = CommandStatus.Fail;
            }
            // One OnDone serves both branches, so the command always finishes once.
            OnDone();
        }
        /// <summary>
        /// Turns each added invitation record into a FriendInviteReceivedSignal.
        /// </summary>
        void FriendInviteAdded(FriendRecord record) 
        {
            IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<FriendInviteReceivedSignal, FriendRecord>(record);
        }
        
        #endregion
    }
}
