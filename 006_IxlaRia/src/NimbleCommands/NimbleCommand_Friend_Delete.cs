/*
 * Deletes a friend. The local record is removed and unsubscribed from presence first. Then, if the
 * nexus is ready, the deletion is sent to the friends service, optionally after checking that the
 * friendship exists. The local removal happens even when the remote step fails or never runs.
 */
using System.Collections.Generic;
using UnityEngine;
using Carrot;
using IxlaRia;

namespace NimbleCommands
{	
	/// <summary>
	/// Nimble command delete a friend
	/// </summary>
	public class NimbleCommand_Friend_Delete : NimbleCommand
	{
        /// <summary>
        /// This is used both as the persona ID for the local lookup and as the user ID for the
        /// service calls.
        /// </summary>
        private string friendUserId;
        /// <summary>
        /// When true, the friendship is confirmed through CheckFriendship before deletion.
        /// </summary>
        private bool testFriendship;
		public NimbleCommand_Friend_Delete (string userId, bool testFriendship) : base()
		{
            friendUserId = userId;
            this.testFriendship = testFriendship;
		}
		
		protected override void StartCommand()
		{
            
            // Runs first and unconditionally, so the local record is gone even if DeleteFriend
            // later fails.
            DeleteFriendFromDatabaseAndUnsubscribe();
			DeleteFriend(friendUserId, testFriendship);
		}

        private void DeleteFriendFromDatabaseAndUnsubscribe() {
            
            FriendsDatabase friendsDatabase = GetFriendsDatabase();
            if(friendsDatabase != null)
            {
                // If there is no record for this persona ID, the local step is skipped and nothing
                // is unsubscribed.
                FriendRecord record = friendsDatabase.GetRecordForPersonaId(friendUserId); 
                if(record != null)
                {
                    List<string> list = new List<string> { record.PersonaId };
                    NimblePresence.UnsubscribeToUserPresenceUpdates(list);
                    friendsDatabase.Remove(record);    
                }
            }
        }

    	void DeleteFriend (string userId, bool checkFriendship)
		{
            if(!NimbleNexus.IsReady) 
			{
                status = NimbleCommandStatus.Fail_NimbleNotReady;
                OnDone();
            }
			else if(!checkFriendship)
			{
				NimbleFriends.DeleteFriend(userId, DeleteFriendCallback);
            }
			else
			{
				NimbleFriends.CheckFriendship(userId, CheckFriendshipCallback);
			}
		}

		
		void CheckFriendshipCallback (bool isFriend, NimbleBridge_Error response)
		{
			// Readiness is checked again because the nexus state may change while the check is
			// pending. A non-friend ends the command with plain Fail.
			if(!NimbleNexus.IsReady || !isFriend || !NimbleErrorUtilities.IsSuccess(response))
			{
				status = CommandStatus.Fail;
                OnDone();
            }
			else
			{
				// This uses the stored field, which holds the same value DeleteFriend received.
				NimbleFriends.DeleteFriend(friendUserId, DeleteFriendCallback);
			}
		}

        void DeleteFriendCallback(NimbleBridge_Error response)
        {
            if (!NimbleErrorUtilities.IsSuccess(response))
            {
                IxlaRiaLog.LogError("=> Delete Friend Error: " + NimbleErrorUtilities.ConvertToString(response));
                status = CommandStatus.Fail;
                OnDone();
            }
            else 
			{
                status = CommandStatus.Success;
                OnDone();
            }
        }

	}
}
