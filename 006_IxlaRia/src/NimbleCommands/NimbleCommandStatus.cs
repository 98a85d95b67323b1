/*
 * Adds Nimble-specific failure codes to the Success and Fail values that Carrot.CommandStatus
 * provides. Commands assign these through status or SetStatus.
 */
namespace NimbleCommands
{
    /// <summary>
    /// Nimble command status.
    /// </summary>
    public sealed class NimbleCommandStatus : Carrot.CommandStatus
    {
        /// <summary>
        /// Set by the connection commands on failure, and by the login checks when no matching
        /// authenticator is logged in.
        /// </summary>
        public const string Fail_NotConnected = "NotConnected";
        public const string Fail_PersonaConflict = "PersonaConflict";
        public const string Fail_NimbleNotReady = "NimbleNotReady";
        /// <summary>
        /// Set when a challenge message fails its IsMessageAllowed check.
        /// </summary>
        public const string Fail_ChallengeInvalidState = "ChallengeInvalidState";
        public const string Fail_InviteeAlreadyFriend = "InviteeAlreadyFriend";
        public const string Fail_InviteeIsSelf = "InviteeIsSelf";
        public const string Fail_PersonaNameInvalid = "PersonaNameInvalid";
        public const string Fail_PersonaNameDuplicate = "PersonaNameDuplicate";
        public const string Fail_PersonaNameNotAllowed = "PersonaNameNotAllowed";
        public const string Fail_PersonaNameWrongLength = "PersonaNameWrongLength";
    }
}
