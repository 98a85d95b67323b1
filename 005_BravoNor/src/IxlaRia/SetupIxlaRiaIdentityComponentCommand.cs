using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace IxlaRia
{
    public class SetupIxlaRiaIdentityComponentCommand : Command
    {
        public SetupIxlaRiaIdentityComponentCommand()
            : base()
        {
        }

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute()
        {
            IxlaRiaLog.Log("Initialization: SetupIxlaRiaIdentity");
            // Expects an IxlaRiaInterface on the context view; if there is none, GetComponent
            // yields null and that is what SetupIdentity receives.
            IxlaRiaWrapper.SetupIdentity(contextView.GetComponent<IxlaRiaInterface>());
        }
    }
}
