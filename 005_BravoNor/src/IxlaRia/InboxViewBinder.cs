/*
 * Registers the inbox wiring: a shared InboxController and action signal, the list view's
 * mediator, and the commands behind the show and action signals.
 */
namespace IxlaRia
{
	public class InboxViewBinder : BinderHelper
	{
		public override void BindInjections(strange.extensions.injector.api.IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<InboxController>().ToSingleton();
			// A singleton, so every view injected with this signal dispatches the same instance
			// that the command binding listens to.
			injectionBinder.Bind<InboxMessageActionSignal>().ToSingleton();
		}

		public override void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<InboxListView>().To<InboxListMediator>();

		}

		public override void BindCommands(strange.extensions.command.api.ICommandBinder commandBinder)
		{
			commandBinder.Bind<InboxShowViewSignal>().To<InboxShowViewCommand>();
			commandBinder.Bind<InboxMessageActionSignal>().To<InboxMessageActionCommand>();
		}
	}
}
