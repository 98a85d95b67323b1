using strange.extensions.signal.impl;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// A match is made (both players are there and the ticket is in PvpModel): the game that
    /// follows is set up and initialized.
    /// </summary>
    public class PvpMatchMadeSignal : Signal
    {
    }
}
