/*
 * View whose button handler only dispatches CloseContentLockedSignal; what then happens depends on
 * what that signal is bound to.
 */
using strange.extensions.mediation.impl;
using BravoNor.Common;

namespace BravoNor.Store
{
    public class ContentLockedBackButtonView : View
    {
        [Inject]
        public CloseContentLockedSignal CloseContentLockedSignal { private get; set; }

        public void HandleButtonPressed()
        {
            CloseContentLockedSignal.Dispatch();
        }
    }
}
