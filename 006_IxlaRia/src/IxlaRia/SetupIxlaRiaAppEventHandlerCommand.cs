/*
 * Attaches an AppEventHandler to the context view GameObject, binds that instance for injection,
 * then gets the lifecycle handler from the binder and starts it.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using UnityEngine;
using IxlaRia;

namespace IxlaRia
{
    public class SetupIxlaRiaAppEventHandlerCommand : Command
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IInjectionBinder InjectionBinder { get; set; }

        public override void Execute()
        {
            IxlaRiaLog.Log("Initalization: SetupIxlaRiaAppEventHandler");
            AppEventHandler eventHandler = contextView.AddComponent<AppEventHandler>();
            InjectionBinder.Bind<AppEventHandler>().To(eventHandler);
            // Must follow the Bind above, so that the lifecycle handler's injected EventHandler is
            // this component.
            IxlaRiaLifecycleEventHandler lifecycleEventHandler = InjectionBinder.GetInstance<IxlaRiaLifecycleEventHandler>();
            lifecycleEventHandler.OnStart();
        }
    }
}
