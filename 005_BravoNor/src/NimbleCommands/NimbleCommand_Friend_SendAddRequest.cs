/*
 * Sends a friend invitation to a player identified by display name. The display name is resolved
 * to personas, the first persona found is invited, and the result becomes a NimbleCommandStatus.
 * Nexus readiness is checked before the lookup and again before the invitation, because time
 * passes between those asynchronous steps. A failed or empty lookup gives Fail_PersonaNameInvalid.
 * Invitation errors are matched against configured reason strings to give
 * Fail_InviteeAlreadyFriend or Fail_InviteeIsSelf. Readiness failures and any other invitation
 * error give Fail_NimbleNotReady. Each path ends in exactly one OnDone call.
 */
using System;

using Carrot;
using IxlaRia;
using Debug = UnityEngine.Debug;


namespace NimbleCommands
{
    public class NimbleCommand_Friend_SendAddRequest : NimbleCommand
    {
        private string friendDisplayName;

        public NimbleCommand_Friend_SendAddRequest(string displayName)
        {
            friendDisplayName = displayName;
        }

        protected override void StartCommand()
        {
            SendFriendRequest(friendDisplayName);
        }

        /// <summary>
        /// Sends the invitation request to the friend
        /// </summary>
        private void SendFriendRequest(string displayName)
        {
            if (NimbleNexus.IsReady == false)
            {
                // Reported through OnAddFriendInvalid, which sets Fail_NimbleNotReady.
                OnAddFriendInvalid();
                return;
            }
            NimbleNexus.GetPersonaByDisplayName(displayName, GetPersonaByDisplayNameCallback);
        }

        /// <summary>
        /// Callback for GetPersonaByDisplayName; continues on to the next step in the invite
        /// </summary>
        /// <param name="personas">Personas.</param>
        /// <param name="response">Response.</param>
        private void GetPersonaByDisplayNameCallback(NimbleBridge_NexusPersona[] personas, NimbleBridge_Error response)
        {
            // An error reply or an empty array both give Fail_PersonaNameInvalid; a successful
            // reply needs a non-null array for the Length check.
            if (NimbleErrorUtilities.IsSuccess(response) == false || personas.Length == 0)
            {
                IxlaRiaLog.LogError("=> Persona Get By Display Name Error: " + NimbleErrorUtilities.ConvertToString(response));
                OnGetPersonaByNameInvalid();
                return;
            }
            // Only the first persona is used when several share the display name.
            IxlaRiaLog.Log("=> Send Invitation: " + personas[0].displayName + ", PID: " + personas[0].personaId);
            SendInvitation(personas[0].personaId);
        }

        /// <summary>
        /// Sends the invitation.
        /// </summary>
        private void SendInvitation(string userId)
        {
            // Readiness is checked again because the persona lookup was asynchronous.
            if (NimbleNexus.IsReady == false)
            {
                OnAddFriendInvalid();
                return;
            }

            NimbleFriends.SendInvitation(userId, SendInvitationCallback);
        }

        /// <summary>
        /// Callback for SendInvitation; continues on to the next step in the invite
        /// </summary>
        /// <param name="response">Response.</param>
        private void SendInvitationCallback(NimbleBridge_Error response)
        {
            if (NimbleErrorUtilities.IsSuccess(response) == false)
            {
                IxlaRiaLog.LogError("=> Send Invitation Error: " + NimbleErrorUtilities.ConvertToString(response));

                // Substring match against a configured reason text. For a reason containing the
                // already-friend text, OnAlreadyFriend wins, because that test runs before the
                // self check.
                if (response.GetReason().Contains(IxlaRiaConfig.Get(GeneralConfigKey.NimbleErrorReasonInviteeAlreadyFriend)))
                {
                    OnAlreadyFriend();
                }
                else if (response.GetReason().Contains(IxlaRiaConfig.Get(GeneralConfigKey.NimbleErrorReasonInviteeIsSelf)))
                {
                    OnFriendIsSelf();
                }
                else
                {
                    // Any reason matching neither configured text ends up as Fail_NimbleNotReady.
                    OnAddFriendInvalid();
                }
                return;
            }
            status = CommandStatus.Success;
            OnDone();
        }

        private void OnAddFriendInvalid()
        {
            // Shared by both readiness failures and unrecognized invitation errors, so this status
            // does not always mean Nexus was unready.
            status = NimbleCommandStatus.Fail_NimbleNotReady;
            OnDone();
        }

        private void OnAlreadyFriend()
        {
            status = NimbleCommandStatus.Fail_InviteeAlreadyFriend;
            OnDone();
        }

        /// <summary>
        /// When a friend tries to add their own name as a friend
        /// </summary>
        private void OnFriendIsSelf()
        {
            status = NimbleCommandStatus.Fail_InviteeIsSelf;
            OnDone();
        }

        private void OnGetPersonaByNameInvalid()
        {
            status = NimbleCommandStatus.Fail_PersonaNameInvalid;
            OnDone();
        }
    }
}
