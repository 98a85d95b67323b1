/*
 * Binds the toast feature: ToasterShowSignal runs ToasterShowCommand, and ToasterView gets
 * ToastViewMediator. ToasterController is a singleton so its queue and current view are shared
 * across every show command.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class ToasterBinder : BinderHelper
	{
		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<ToasterController>().ToSingleton();
		}
		
		public override void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<ToasterView>().To<ToastViewMediator>();
		}
		
		public override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<ToasterShowSignal>().To<ToasterShowCommand>();
		}
	}
}
