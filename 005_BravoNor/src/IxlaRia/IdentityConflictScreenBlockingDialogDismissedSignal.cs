using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// The player dismissed the dialog blocking the identity conflict screen.
    /// </summary>
    public class IdentityConflictScreenBlockingDialogDismissedSignal : Signal
    {
    }
}
