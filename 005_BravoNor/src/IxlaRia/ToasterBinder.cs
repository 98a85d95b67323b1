/*
 * Registers the toaster: one shared ToasterController, a ToastViewMediator for each ToasterView,
 * and ToasterShowCommand for ToasterShowSignal.
 */
using IxlaRia;

namespace IxlaRia
{
	public class ToasterBinder : BinderHelper
	{
		public override void BindInjections(strange.extensions.injector.api.IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<ToasterController>().ToSingleton();
		}

		public override void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<ToasterView>().To<ToastViewMediator>();
		}

		public override void BindCommands(strange.extensions.command.api.ICommandBinder commandBinder)
		{
			commandBinder.Bind<ToasterShowSignal>().To<ToasterShowCommand>();
		}
	}
}
