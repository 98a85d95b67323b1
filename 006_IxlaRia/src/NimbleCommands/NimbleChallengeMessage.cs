namespace NimbleCommands
{
    public sealed class NimbleChallengeMessage
    {
        public static readonly string InviteToBattle = "Invite";
        public static readonly string CancelBattle = "Cancel";
        public static readonly string AcceptBattle = "Accept";
        public static readonly string AutoDeclineBattle = "AutoDecline";
        public static readonly string IncompatibleDeclineBattle = "IncompatibleDecline";
    }
}
