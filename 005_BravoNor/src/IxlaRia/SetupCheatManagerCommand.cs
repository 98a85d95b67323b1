using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace IxlaRia
{
    public class SetupCheatManagerCommand : Command
    {
        public SetupCheatManagerCommand()
            : base()
        {
        }

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public CheatManager CheatManager { get; set; }

        public override void Execute()
        {
            // CheatManager receives the IxlaRiaInterface on the context view, or null if the view
            // has none.
            CheatManager.Setup(contextView.GetComponent<IxlaRiaInterface>());
        }
    }
}
