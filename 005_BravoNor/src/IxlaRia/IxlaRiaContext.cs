using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace IxlaRia
{
    /// <summary>
    /// The social framework's context, on the IxlaRiaInterface's object. Its bindings are made as
    /// it is created; Launch (called by the interface) runs the setup commands and, when the
    /// interface asks for it, starts the social services.
    /// </summary>
    public class IxlaRiaContext : MVCSContext
    {
        public IxlaRiaContext(MonoBehaviour view)
            : base(view, ContextStartupFlags.MANUAL_LAUNCH)
        {
        }

        /// <summary>
        /// Signals trigger the commands here, so the command binder is the signal command binder.
        /// </summary>
        protected override void addCoreComponents()
        {
            base.addCoreComponents();
            injectionBinder.Unbind<ICommandBinder>();
            injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
        }

        public override void Launch()
        {
            IxlaRiaLog.Log("Initialization: launching IxlaRia");
            injectionBinder.GetInstance<IxlaRiaStartSignal>().Dispatch();

            IxlaRiaInterface ixlaRiaInterface = ((GameObject)contextView).GetComponent<IxlaRiaInterface>();
            if (ixlaRiaInterface != null && ixlaRiaInterface.ShouldInitiateSocialComponentsAutomatically)
            {
                injectionBinder.GetInstance<SocialStartSignal>().Dispatch(SocialStartConfig.Normal);
            }
        }
    }
}
