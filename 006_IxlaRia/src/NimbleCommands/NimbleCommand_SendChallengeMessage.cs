/*
 * Defines challenge messages sent to another persona through NimbleCommand_SendMessage. The base
 * class builds the message text from a challenge type, the player's game metadata and the
 * challenge ID. It sends only if the subclass's IsMessageAllowed passes, and otherwise fails with
 * Fail_ChallengeInvalidState and logs a warning. Each subclass chooses the message type, its own
 * rule against ChallengeManager and recipient, and an OnSuccess hook that updates
 * ChallengeManager. The two decline variants for auto and incompatible cases only require a
 * recipient and leave the challenge state unchanged.
 */
using System;
using Carrot;
using IxlaRia;
using UnityEngine;
using UnityEngine.Serialization;
using Random = System.Random;

namespace NimbleCommands
{	
	/// <summary>
	/// Nimble command send a challenge message.
	/// </summary>
	public abstract class NimbleCommand_SendChallengeMessage : NimbleCommand_SendMessage
    {
        /// <summary>
        /// Read by the permission checks and the OnSuccess hooks.
        /// </summary>
        protected ChallengeManager ChallengeData;

        /// <summary>
        /// Subclasses must assign reason. It is shown in the warning when the check fails.
        /// </summary>
        protected abstract bool IsMessageAllowed(out string reason);

        /// <summary>
        /// The message is built before the constructor body runs, so challengeData has to be
        /// non-null here.
        /// </summary>
        public NimbleCommand_SendChallengeMessage (string personaID, string message, ChallengeManager challengeData) :
            base(personaID, ChallengeMessage.BuildChallengeMessage(message, challengeData.GameMetadataPlayer, challengeData.ChallengeID), "challenge")
        {
            ChallengeData = challengeData;
            
        }

        protected override void StartCommand()
        {
            string reason;
            if(IsMessageAllowed(out reason))
    		{
                // Sends through NimbleCommand_SendMessage using the recipient and message given to
                // its constructor.
                SendMessage();
    		}
            else
            {
                // The log uses ToString, which three subclasses override to name themselves.
                IxlaRiaLog.LogWarning(ChallengeManager.FailLogPrefix + ToString() + ": Challenge Message " + MessageToSend + " to [" + RecipientPersonaID + "] Invalid -> " + reason);
                status = NimbleCommandStatus.Fail_ChallengeInvalidState;
                OnDone();
            }
        }
    }

	/// <summary>
	/// Nimble command send a challenge invite.
	/// </summary>
	public class NimbleCommand_SendChallengeInvite : NimbleCommand_SendChallengeMessage
	{
		public NimbleCommand_SendChallengeInvite (string personaID, ChallengeManager challengeData) :
            base(personaID, NimbleChallengeMessage.InviteToBattle, challengeData)
		{
        }

        protected override bool IsMessageAllowed(out string reason)
		{
            reason = string.Empty;
            // The reason comes from CanSendInvite, so a refused invite logs ChallengeManager's
            // explanation.
            return ChallengeData.CanSendInvite(RecipientPersonaID, out reason);
		}

        public override void OnSuccess()
        {
            // Tells ChallengeManager that an invite went to this recipient.
            ChallengeData.OnInviteSent(RecipientPersonaID);
        }

		public override string ToString ()
		{
			return string.Format ("[NimbleCommand_SendChallengeInvite]");
		}
	}

    /// <summary>
    /// Nimble command accept a challenge.
    /// </summary>
    public class NimbleCommand_SendChallengeAccept : NimbleCommand_SendChallengeMessage
    {
        public NimbleCommand_SendChallengeAccept (string personaID, ChallengeManager challengeData) :
            base(personaID, NimbleChallengeMessage.AcceptBattle, challengeData)
        {
        }

        protected override bool IsMessageAllowed(out string reason)
        {
            reason = string.Empty;
            // Both the manager's per-recipient check and a ChallengeReceived status are required.
            // No reason text is set.
            return ChallengeData.CanAcceptChallenge(RecipientPersonaID) && (ChallengeData.CurrentStatus == ChallengeStatus.ChallengeReceived);
        }

        public override void OnSuccess()
        {
            // Records the acceptance for this recipient on ChallengeManager.
            ChallengeData.OnInviteAccepted(RecipientPersonaID);
        }

        public override string ToString ()
        {
            return string.Format ("[NimbleCommand_SendChallengeAccept]");
        }
    }

    /// <summary>
    /// Nimble command decline a challenge.
    /// </summary>
    public class NimbleCommand_SendChallengeDecline : NimbleCommand_SendChallengeMessage
    {
        public NimbleCommand_SendChallengeDecline (string personaID, ChallengeManager challengeData) :
            base(personaID, NimbleChallengeMessage.CancelBattle, challengeData)
        {
        }

        protected override bool IsMessageAllowed(out string reason)
        {
            reason = string.Empty;
            // Requires both the manager's approval and a non-empty recipient.
            return ChallengeData.CanDeclineChallenge(RecipientPersonaID) && !string.IsNullOrEmpty(RecipientPersonaID);
        }

        public override void OnSuccess()
        {
            // Cancels the challenge on ChallengeManager; false is passed as the second argument.
            ChallengeData.OnInviteCanceled(RecipientPersonaID, false);
        }

        public override string ToString ()
        {
            return string.Format ("[NimbleCommand_SendChallengeDecline]");
        }
    }

    /// <summary>
    /// Nimble command auto decline an invite if this user is in a challenge and receives another invite.
    /// </summary>
    public class NimbleCommand_SendChallengeAutoDecline : NimbleCommand_SendChallengeMessage
    {
        public NimbleCommand_SendChallengeAutoDecline (string personaID, ChallengeManager challengeData) :
            base(personaID, NimbleChallengeMessage.AutoDeclineBattle, challengeData)
        {
        }

        /// <summary>
        /// Left empty so the current challenge is not changed when an extra invite is turned down.
        /// </summary>
        public override void OnSuccess()
        {
        }

        protected override bool IsMessageAllowed(out string reason)
        {
            reason = string.Empty;
            // The only rule is a non-empty recipient. Challenge state is not consulted.
            return !string.IsNullOrEmpty(RecipientPersonaID);
        }
    }

    /// <summary>
    /// Nimble command incompatible decline.
    /// </summary>
    public class NimbleCommand_SendChallengeIncompatibleDecline : NimbleCommand_SendChallengeMessage
    {
        public NimbleCommand_SendChallengeIncompatibleDecline (string personaID, ChallengeManager challengeData) :
        base(personaID, NimbleChallengeMessage.IncompatibleDeclineBattle, challengeData)
        {
        }

        /// <summary>
        /// Left empty, so a successful send changes no challenge state.
        /// </summary>
        public override void OnSuccess()
        {
        }

        protected override bool IsMessageAllowed(out string reason)
        {
            reason = string.Empty;
            // As with the auto decline, only a non-empty recipient is required.
            return !string.IsNullOrEmpty(RecipientPersonaID);
        }
    }
}
