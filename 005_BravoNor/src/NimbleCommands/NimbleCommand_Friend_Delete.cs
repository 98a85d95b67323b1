/*
 * Removes a friend by persona ID. The local friends database record is removed and its presence
 * updates unsubscribed first, before any server call. Then, if Nexus is ready, the command either
 * deletes the friend on the server directly or first confirms the friendship and deletes only if
 * it holds. The local removal stays in place even when the server step fails or Nexus is not
 * ready.
 */
using System.Collections.Generic;

using Carrot;
using IxlaRia;
using Debug = UnityEngine.Debug;


namespace NimbleCommands
{
    public class NimbleCommand_Friend_Delete : NimbleCommand
    {
        private string friendUserId;
        /// <summary>
        /// When true, the server friendship is checked before deleting, and a negative answer fails
        /// the command.
        /// </summary>
        private bool testFriendship;

		public NimbleCommand_Friend_Delete(string userId, bool testFriendship)
        {
            friendUserId = userId;
            this.testFriendship = testFriendship;
        }

        protected override void StartCommand()
        {
            // Local cleanup runs before the readiness check, so it happens even when DeleteFriend
            // later fails with Fail_NimbleNotReady.
            DeleteFriendFromDatabaseAndUnsubscribe();
            DeleteFriend(friendUserId, testFriendship);
        }

        private void DeleteFriendFromDatabaseAndUnsubscribe()
        {
            FriendsDatabase friendDatabase = IxlaRiaWrapper.Instance.GetFriendsDatabase();
            if (friendDatabase != null)
            {
                FriendRecord friendRecord = friendDatabase.GetRecordForPersonaId(friendUserId);
                // No matching record means no unsubscribe and no local removal; the server
                // deletion is still attempted.
                if (friendRecord != null)
                {
                    // Unsubscribes using the record's PersonaId rather than the constructor
                    // argument.
                    NimblePresence.UnsubscribeToUserPresenceUpdates(new List<string>() { friendRecord.PersonaId });
                    friendDatabase.Remove(friendRecord);
                }
            }
        }

        private void DeleteFriend(string userId, bool checkFriendship)
        {
            if (NimbleNexus.IsReady == false)
            {
                // A specific status lets callers tell "not ready" apart from the generic Fail used
                // by the callbacks.
                status = NimbleCommandStatus.Fail_NimbleNotReady;
                OnDone();
                return;
            }
            if (checkFriendship == false)
            {
                NimbleFriends.DeleteFriend(userId, DeleteFriendCallback);
            }
            else
            {
                NimbleFriends.CheckFriendship(userId, CheckFriendshipCallback);
            }
        }

        private void CheckFriendshipCallback(bool isFriend, NimbleBridge_Error response)
        {
            // Readiness is checked again because time passes between the request and the callback.
            // Not ready, not a friend, or an error reply all end with the generic Fail.
            if (NimbleNexus.IsReady == false || 
                isFriend == false || 
                NimbleErrorUtilities.IsSuccess(response) == false)
            {
                status = CommandStatus.Fail;
                OnDone();
                return;
            }

            // Uses the stored friendUserId, the same value DeleteFriend received from
            // StartCommand.
            NimbleFriends.DeleteFriend(friendUserId, DeleteFriendCallback);
        }

        private void DeleteFriendCallback(NimbleBridge_Error response)
        {
            if (NimbleErrorUtilities.IsSuccess(response) == false)
            {
                IxlaRiaLog.LogError("=> Delete Friend Error: " + NimbleErrorUtilities.ConvertToString(response));
                status = CommandStatus.Fail;
                OnDone();
                return;
            }
            status = CommandStatus.Success;
            OnDone();
        }
    }
}
