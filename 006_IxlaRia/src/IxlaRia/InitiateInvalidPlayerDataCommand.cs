/*
 * Fans one signal out into four invalidation signals, for friends, invitations, chat and Facebook
 * info, so a single dispatch triggers them all.
 */
using strange.extensions.signal.impl;

namespace IxlaRia {
    public class InitiateInvalidPlayerDataSignal : Signal
    {
    }

    public class InitiateInvalidPlayerDataCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public InvalidateFriendsDatabaseSignal InvalidateFriendsDatabaseSignal { get; set; }

        [Inject]
        public InvalidateInvitationsDatabaseSignal InvalidateInvitationsDatabaseSignal { get; set; }

        [Inject]
        public InvalidateChatDatabaseSignal InvalidateChatDatabaseSignal { get; set; }

        [Inject]
        public InvalidateFacebookInfoSignal InvalidateFacebookInfoSignal { get; set; }

        /// <summary>
        /// Dispatches in a fixed order: friends, invitations, chat, then Facebook info; each runs
        /// whatever commands are bound to its signal.
        /// </summary>
        public override void Execute()
        {
            InvalidateFriendsDatabaseSignal.Dispatch();
            InvalidateInvitationsDatabaseSignal.Dispatch();
            InvalidateChatDatabaseSignal.Dispatch();
            InvalidateFacebookInfoSignal.Dispatch();
        }
    }
}
