namespace BravoNor.Engine {
    /// <summary>
    /// The kind of PvP game; PVE stands for a game that is not PvP. The code spells casual both
    /// Casual and CASUAL: the same value.
    /// </summary>
    public enum PvpMode {
        Casual,
        RANKED,
        PVE,
        CASUAL = Casual
    }
}
