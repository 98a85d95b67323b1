using strange.extensions.command.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace BravoNor.Application
{
	/// <summary>
	/// One area's share of a context's bindings. Bind hands the binder the context's injection,
	/// command and mediation binders, in that order, so commands can bind signals the injections
	/// already made cross-context.
	/// </summary>
	public abstract class MvcsContextBinder
	{
		public void Bind(MVCSContext context)
		{
			BindInjections(context.injectionBinder);
			BindCommands(context.commandBinder);
			BindMediators(context.mediationBinder);
		}

		protected virtual void BindInjections(IInjectionBinder injectionBinder)
		{
		}

		protected virtual void BindCommands(ICommandBinder commandBinder)
		{
		}

		protected virtual void BindMediators(IMediationBinder mediationBinder)
		{
		}
	}
}
