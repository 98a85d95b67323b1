/*
 * Registers the not-connected screen: no injections, its mediator, and the commands for the
 * connection gate signal and for showing the network-unavailable screen.
 */
namespace IxlaRia
{
	public class NotConnectedViewBinder : BinderHelper
	{
		/// <summary>
		/// Empty: this feature binds nothing in the injector.
		/// </summary>
		public override void BindInjections(strange.extensions.injector.api.IInjectionBinder injectionBinder)
		{
		}

		public override void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<NotConnectedView>().To<NotConnectedMediator> ();
		}

		public override void BindCommands(strange.extensions.command.api.ICommandBinder commandBinder)
		{
			commandBinder.Bind<SocialNetworkConnectionGateSignal>().To<SocialNetworkConnectionGateCommand>();
			commandBinder.Bind<ShowNetworkNotAvailableScreenSignal>().To<ShowNetworkNotAvailableScreenCommand>();
		}
	}
}
