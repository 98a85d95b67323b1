/*
 * Sends a friend invitation to a player found by display name. The nexus looks up personas
 * matching the name, the first match is invited, and the send error's reason text is mapped to a
 * specific failure status. Each step continues from the previous callback and ends with exactly
 * one OnDone.
 */
using System;
using Carrot;
using UnityEngine;
using IxlaRia;

namespace NimbleCommands
{	
	/// <summary>
	/// Nimble command send a friend request
	/// </summary>
	public class NimbleCommand_Friend_SendAddRequest : NimbleCommand
	{
        /// <summary>
        /// This is the name searched for, not a persona ID.
        /// </summary>
        private string friendDisplayName;
		public NimbleCommand_Friend_SendAddRequest (string displayName) : base()
		{
            friendDisplayName = displayName;
		}
		
		protected override void StartCommand()
		{
            SendFriendRequest(friendDisplayName);
		}

        void SendFriendRequest(string displayName) 
		{
            if (!NimbleNexus.IsReady)
            {
                OnAddFriendInvalid();
            }
			else
			{
                NimbleNexus.GetPersonaByDisplayName(displayName, GetPersonaByDisplayNameCallback);
            }
        }

        void GetPersonaByDisplayNameCallback(NimbleBridge_NexusPersona[] personas, NimbleBridge_Error response)
        {
            // An empty result with no error is treated the same as a failed lookup, and gives
            // Fail_PersonaNameInvalid.
            if (!NimbleErrorUtilities.IsSuccess(response) || personas.Length == 0)
            {
                IxlaRiaLog.LogError("=> Persona Get By Display Name Error: " + NimbleErrorUtilities.ConvertToString(response));
                OnGetPersonaByNameInvalid();
            }
			else
			{
				// When several personas share the name, only the first one returned is invited.
				IxlaRiaLog.Log("=> Send Invitation: " + personas[0].displayName + ", PID: " + personas[0].personaId);
                SendInvitation(personas[0].personaId);
            }
        }

        void SendInvitation(string userId)
		{
			// Readiness is checked again after the asynchronous lookup.
			if (!NimbleNexus.IsReady)
			{
				OnAddFriendInvalid ();
			}
			else
			{
                NimbleFriends.SendInvitation(userId, SendInvitationCallback);
            }
        }

        void SendInvitationCallback(NimbleBridge_Error response)
        {
            if (!NimbleErrorUtilities.IsSuccess(response))
            {
                IxlaRiaLog.LogError("=> Send Invitation Error: " + NimbleErrorUtilities.ConvertToString(response));
                // Fail
                if(response.GetReason().Contains(GlobalValues.NIMBLE_ERROR_REASON_INVITEE_ALREADY_FRIEND))
                {
                    // Invitee is already a friend
                    OnAlreadyFriend();
                }
                else if(response.GetReason().Contains(GlobalValues.NIMBLE_ERROR_REASON_INVITEE_IS_INVITER))
                {
                    // Player is trying to add themselves
                    OnFriendIsSelf();
                }
                else
                {
                    // Other error
                    OnAddFriendInvalid();
                }
            }
            else
            {
                status = CommandStatus.Success;
                OnDone();
            }
        }

        void OnAddFriendInvalid() 
        {
            // Shared by both not-ready paths and any unrecognised send error, so all of them
            // report Fail_NimbleNotReady.
            status = NimbleCommandStatus.Fail_NimbleNotReady;
            OnDone();
        }

        void OnAlreadyFriend()
        {
            status = NimbleCommandStatus.Fail_InviteeAlreadyFriend;
            OnDone();
        }

        void OnFriendIsSelf()
        {
            status = NimbleCommandStatus.Fail_InviteeIsSelf;
            OnDone();
        }

        void OnGetPersonaByNameInvalid()
        {
            status = NimbleCommandStatus.Fail_PersonaNameInvalid;
            OnDone();
        }
	}
}
