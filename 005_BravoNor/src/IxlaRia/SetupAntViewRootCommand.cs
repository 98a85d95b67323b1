using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace IxlaRia
{
    public class SetupAntViewRootCommand : Command
    {
        public SetupAntViewRootCommand()
            : base()
        {
        }

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        [Inject]
        public IScreenLoader ScreenLoader { get; set; }

        public override void Execute()
        {
            IxlaRiaLog.Log("Initalization: SetupAntViewRoot");
            // FindChild matches the name among direct children, so an AntViewRoot nested deeper is
            // not reused and a new one is created.
            Transform childTransform = contextView.transform.FindChild("AntViewRoot");
            GameObject screenRoot = childTransform != null ? childTransform.gameObject : null;

            // If we already have a screen root, we do not create a new one. This allows us to test this command.
            if (screenRoot == null) {
                screenRoot = new GameObject("AntViewRoot");
                // Parented under the context view, so it moves and is destroyed with it and is
                // found again on a later run.
                screenRoot.transform.SetParent(contextView.transform);
            }

            ScreenLoader.SetRoot(screenRoot);
        }
    }
}
