/*
 * Registers the player-data invalidation commands with StrangeIoC, with no injections or mediators
 * and four signal-to-command bindings. Dispatching InitiateInvalidPlayerDataSignal runs a command
 * that in turn dispatches the friends, invitations and chat signals bound here, each of which runs
 * its own clear command.
 */
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace IxlaRia {
    public class InvalidatePlayerDataBinders : BinderHelper
    {
        public InvalidatePlayerDataBinders () {
        }

        public override void BindInjections (IInjectionBinder injectionBinder)
        {
        }

        public override void BindMediators (IMediationBinder mediationBinder)
        {
        }

        public override void BindCommands (ICommandBinder commandBinder)
        {
            // Each Bind maps a signal type to a command, so every dispatch creates and runs that
            // command.
            commandBinder.Bind<InitiateInvalidPlayerDataSignal>().To<InitiateInvalidPlayerDataCommand>();
            commandBinder.Bind<InvalidateFriendsDatabaseSignal>().To<InvalidateFriendsDatabaseCommand>();
            commandBinder.Bind<InvalidateInvitationsDatabaseSignal>().To<InvalidateInvitationsDatabaseCommand>();
            commandBinder.Bind<InvalidateChatDatabaseSignal>().To<InvalidateChatDatabaseCommand>();
        }
    }
}
