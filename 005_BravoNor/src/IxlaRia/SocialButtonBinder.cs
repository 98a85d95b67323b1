/*
 * Registers the social button: one shared SocialButtonController, a SocialButtonMediator for each
 * SocialButtonView, and SocialButtonSetVisibilityCommand for SocialButtonSetVisibilitySignal.
 */
namespace IxlaRia
{
	public class SocialButtonBinder : BinderHelper
	{
		public override void BindInjections(strange.extensions.injector.api.IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<SocialButtonController>().ToSingleton ();
		}

		public override void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<SocialButtonView>().To<SocialButtonMediator> ();
		}

		public override void BindCommands(strange.extensions.command.api.ICommandBinder commandBinder)
		{
			commandBinder.Bind<SocialButtonSetVisibilitySignal>().To<SocialButtonSetVisibilityCommand> ();
		}
	}
}
