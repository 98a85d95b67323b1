/*
 * Extends the Carrot command status with named failure codes. Commands assign one of these to
 * status before OnDone, so a caller can tell failure causes apart instead of seeing only the
 * generic Fail.
 */
using Carrot;

namespace NimbleCommands
{
    public sealed class NimbleCommandStatus : CommandStatus
    {
        public const string Fail_NotConnected = "NotConnected";
        public const string Fail_PersonaConflict = "PersonaConflict";
        public const string Fail_NimbleNotReady = "NimbleNotReady";
        /// <summary>
        /// Set by challenge message commands when IsMessageAllowed rejects the send.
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
