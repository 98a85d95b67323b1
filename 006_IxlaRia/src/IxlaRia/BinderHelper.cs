using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace IxlaRia
{
	/// <summary>
	/// functions to bind any elements in Injection Binder, Mediation Binder, 
	/// and Command Binder are created here.
	/// Different Binders can be added in here just by overridding the virtual functions
	/// </summary>

	public class BinderHelper
	{
		public virtual void BindInjections(IInjectionBinder injectionBinder){}

		public virtual void BindMediators(IMediationBinder mediationBinder){}

		public virtual void BindCommands(ICommandBinder commandBinder){}
	}
}
