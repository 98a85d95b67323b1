/*
 * Defines the text keywords for challenge messages and a family of commands that send them to one
 * persona. Each command builds its message at construction from a keyword plus the manager's local
 * metadata and challenge ID. When it starts, it asks its subclass check, IsMessageAllowed, whether
 * the send is permitted. Allowed messages go through the inherited SendMessage. Rejected ones log
 * a warning with the reason and finish with Fail_ChallengeInvalidState. Invite, accept and decline
 * update the ChallengeManager in OnSuccess; auto-decline and incompatible-decline leave it
 * unchanged.
 */
using Carrot;
using IxlaRia;
using Debug = UnityEngine.Debug;

namespace NimbleCommands
{
    /// <summary>
    /// Keywords placed into challenge message text; the decline command sends the Cancel keyword.
    /// </summary>
    public sealed class NimbleChallengeMessage
    {
        public static readonly string InviteToBattle = "Invite";
        public static readonly string CancelBattle = "Cancel";
        public static readonly string AcceptBattle = "Accept";
        public static readonly string AutoDeclineBattle = "AutoDecline";
        public static readonly string IncompatibleDeclineBattle = "IncompatibleDecline";
    }

    /// <summary>
    /// Subclasses supply IsMessageAllowed and OnSuccess; the base class owns the send-or-fail
    /// decision in StartCommand.
    /// </summary>
    public abstract class NimbleCommand_SendChallengeMessage : NimbleCommand_SendMessage
    {
        protected ChallengeManager ChallengeData;

        protected abstract bool IsMessageAllowed(out string reason);

        /// <summary>
        /// The message text is fixed here, so a change to GameMetadataPlayer or ChallengeID after
        /// construction is not reflected in what is sent.
        /// </summary>
        public NimbleCommand_SendChallengeMessage(string personaID,
                                                  string message,
                                                  ChallengeManager challengeData) :
                       base(personaID, ChallengeMessage.BuildChallengeMessage(message, challengeData.GameMetadataPlayer, challengeData.ChallengeID),
                            "challenge")
        {
            ChallengeData = challengeData;
        }

        protected override void StartCommand()
        {
            string reason;
            if (IsMessageAllowed(out reason))
            {
                SendMessage();
            }
            else
            {
                // The logged reason is empty for every subclass except the invite command, whose
                // reason comes from CanSendInvite.
                IxlaRiaLog.LogWarning(ChallengeManager.FailLogPrefix + ToString() + ": Challenge Message " + MessageToSend + " to [" + RecipientPersonaID + "] Invalid -> " + reason);
                status = NimbleCommandStatus.Fail_ChallengeInvalidState;
                OnDone();
            }
        }
    }

    public class NimbleCommand_SendChallengeInvite : NimbleCommand_SendChallengeMessage
    {
        public NimbleCommand_SendChallengeInvite(string personaID, ChallengeManager challengeData) :
            base(personaID, NimbleChallengeMessage.InviteToBattle, challengeData)
        {
        }

        protected override bool IsMessageAllowed(out string reason)
        {
            reason = string.Empty;
            // The empty default is overwritten by CanSendInvite, which supplies the reason logged
            // on rejection.
            return ChallengeData.CanSendInvite(RecipientPersonaID, out reason);
        }

        public override void OnSuccess()
        {
            ChallengeData.OnInviteSent(RecipientPersonaID);
        }

        public override string ToString()
        {
            return string.Format("[NimbleCommand_SendChallengeInvite]");
        }
    }

    public class NimbleCommand_SendChallengeAccept : NimbleCommand_SendChallengeMessage
    {
        public NimbleCommand_SendChallengeAccept(string personaID, ChallengeManager challengeData) :
            base(personaID, NimbleChallengeMessage.AcceptBattle, challengeData)
        {
        }

        protected override bool IsMessageAllowed(out string reason)
        {
            reason = string.Empty;
            // Both conditions must hold: the manager allows accepting from this persona, and its
            // current status is ChallengeReceived.
            return ChallengeData.CanAcceptChallenge(RecipientPersonaID) &&
                ChallengeData.CurrentStatus == ChallengeStatus.ChallengeReceived;
        }

        public override void OnSuccess()
        {
            // Runs only after a successful send, so the manager records acceptance only once the
            // message went out.
            ChallengeData.OnInviteAccepted(RecipientPersonaID);
        }

        public override string ToString()
        {
            return string.Format("[NimbleCommand_SendChallengeAccept]");
        }
    }

    public class NimbleCommand_SendChallengeDecline : NimbleCommand_SendChallengeMessage
    {
        /// <summary>
        /// Sends the Cancel keyword, and on success reports a cancel to the manager with false as
        /// its second argument.
        /// </summary>
        public NimbleCommand_SendChallengeDecline(string personaID, ChallengeManager challengeData) :
            base(personaID, NimbleChallengeMessage.CancelBattle, challengeData)
        {
        }

        protected override bool IsMessageAllowed(out string reason)
        {
            reason = string.Empty;
            // Requires a non-empty recipient in addition to the manager's permission check.
            return ChallengeData.CanDeclineChallenge(RecipientPersonaID) && !string.IsNullOrEmpty(RecipientPersonaID);
        }

        public override void OnSuccess()
        {
            ChallengeData.OnInviteCanceled(RecipientPersonaID, false);
        }

        public override string ToString()
        {
            return string.Format("[NimbleCommand_SendChallengeDecline]");
        }
    }

    public class NimbleCommand_SendChallengeAutoDecline : NimbleCommand_SendChallengeMessage
    {
        public NimbleCommand_SendChallengeAutoDecline(string personaID, ChallengeManager challengeData) :
            base(personaID, NimbleChallengeMessage.AutoDeclineBattle, challengeData)
        {
        }

        /// <summary>
        /// A successful auto-decline leaves challenge state unchanged.
        /// </summary>
        public override void OnSuccess()
        {
        }

        protected override bool IsMessageAllowed(out string reason)
        {
            reason = string.Empty;
            // Only a non-empty recipient is required; challenge state is not consulted.
            return !string.IsNullOrEmpty(RecipientPersonaID);
        }
    }

    public class NimbleCommand_SendChallengeIncompatibleDecline : NimbleCommand_SendChallengeMessage
    {
        public NimbleCommand_SendChallengeIncompatibleDecline(string personaID, ChallengeManager challengeData) :
            base(personaID, NimbleChallengeMessage.IncompatibleDeclineBattle, challengeData)
        {
        }

        /// <summary>
        /// A successful incompatibility decline leaves challenge state unchanged.
        /// </summary>
        public override void OnSuccess()
        {
        }

        protected override bool IsMessageAllowed(out string reason)
        {
            reason = string.Empty;
            // As with auto-decline, only a non-empty recipient is required.
            return !string.IsNullOrEmpty(RecipientPersonaID);
        }
    }
}
