/*
 * Registers the signals the game and this library exchange for soft restart, challenges, presence
 * and inbox. Soft restart, challenge and PassToGame signals are injection-only, so only their
 * listeners react to a dispatch; the presence and inbox done and claimed signals also run
 * commands.
 */
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class SocialInterfaceBinders : BinderHelper
	{
		public override void BindInjections (IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<SocialTriggerSoftRestartSignal>().ToSingleton();

			injectionBinder.Bind<SocialChallengeAllowClientOverrideSignal>().ToSingleton();

			injectionBinder.Bind<SocialChallengeAllowClientOpponentDenialSignal>().ToSingleton();

			injectionBinder.Bind<SocialChallengeGetClientOpponentDenialReasonSignal>().ToSingleton();

			//presence
			injectionBinder.Bind<SocialPresenceSetCustomMetadataSignal>().ToSingleton();

			//Inbox
			injectionBinder.Bind<SocialInboxActionPassToGameSignal>().ToSingleton();

			injectionBinder.Bind<SocialInboxActionGameDoneSignal>().ToSingleton();

			injectionBinder.Bind<SocialInboxActionGameClaimedSignal>().ToSingleton();
		}

		public override void BindMediators (IMediationBinder mediationBinder)
		{
		}

		public override void BindCommands (ICommandBinder commandBinder)
		{
			//presence
			commandBinder.Bind<SocialPresenceSetCustomMetadataSignal>().To<SocialPresenceSetCustomMetadataCommand>();

			//Inbox
			commandBinder.Bind<SocialInboxActionGameDoneSignal>().To<SocialInboxActionGameDoneCommand>();

			// Claiming an inbox action deletes the matching inbox records through
			// SocialInboxActionGameClaimedCommand.
			commandBinder.Bind<SocialInboxActionGameClaimedSignal>().To<SocialInboxActionGameClaimedCommand>();
		}
	}
}
