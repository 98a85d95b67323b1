/*
 * Wires the social button feature into the injection framework. The show and hide signals each
 * trigger a command that calls the shared SocialButtonController, and SocialButtonView is mediated
 * by SocialButtonMediator.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class HideSocialButtonSignal : Signal{};

	public class HideSocialButtonCommand : Command
	{
		[Inject]
		public SocialButtonController SocialButtonController{get;set;}
		
		public override void Execute ()
		{
			SocialButtonController.HideSocialButton();
		}
	}

	public class ShowSocialButtonSignal : Signal{};
	
	public class ShowSocialButtonCommand : Command
	{
		[Inject]
		public SocialButtonController SocialButtonController{get;set;}
		
		public override void Execute ()
		{
			SocialButtonController.ShowSocialButton();
		}
	}


	public class SocialButtonBinder : BinderHelper
	{
		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			// Bound as a singleton so both commands act on the same controller and its cached
			// view. A fresh controller per command would lose the view reference.
			injectionBinder.Bind<SocialButtonController>().ToSingleton();
		}
		
		public override void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<SocialButtonView>().To<SocialButtonMediator>();
		}
		
		public override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<ShowSocialButtonSignal>().To<ShowSocialButtonCommand>();
			commandBinder.Bind<HideSocialButtonSignal>().To<HideSocialButtonCommand>();
		}
	}

}
