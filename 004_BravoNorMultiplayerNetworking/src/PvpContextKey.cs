namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Injection name of the local game services, the ones that apply a move to this client's
    /// game: the Remote services wrap them and the Pvp executables replay the opponent's moves on
    /// them. The files name that one binding four ways, so the four names are one key.
    /// </summary>
    public enum PvpContextKey
    {
        LOCAL,
        Main = LOCAL,
        MULTIPLAYER = LOCAL,
        UNITY = LOCAL
    }
}
