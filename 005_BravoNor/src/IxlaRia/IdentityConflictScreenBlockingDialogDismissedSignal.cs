using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// The identity conflict screen, which blocks the game, closed: true when the player switched to
    /// another persona.
    /// </summary>
    public class IdentityConflictScreenBlockingDialogDismissedSignal : Signal<bool>
    {
    }
}
