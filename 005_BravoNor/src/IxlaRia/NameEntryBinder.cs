/*
 * Registers name entry: one shared NameEntryController, a NameEntryMediator for each
 * NameEntryView, and NameEntrySetVisibilityCommand for NameEntrySetVisibilitySignal.
 */
namespace IxlaRia
{
	public class NameEntryBinder : BinderHelper
	{
		public override void BindInjections(strange.extensions.injector.api.IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<NameEntryController>().ToSingleton ();
		}

		public override void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<NameEntryView>().To<NameEntryMediator> ();
		}

		public override void BindCommands(strange.extensions.command.api.ICommandBinder commandBinder)
		{
			commandBinder.Bind<NameEntrySetVisibilitySignal>().To<NameEntrySetVisibilityCommand> ();
		}
	}
}
