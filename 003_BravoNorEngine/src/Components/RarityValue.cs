namespace BravoNor.Engine.Components {
    /// <summary>
    /// R0 (Common) is the most common; the named spellings (either case; Epic is SUPER_RARE) stand
    /// for the R values in order.
    /// </summary>
    public enum RarityValue {
        R0,
        R1,
        R2,
        R3,
        R4,
        Event,
        Common = R0,
        Rare = R1,
        Epic = R2,
        Legendary = R3,
        Gold = R4,
        COMMON = R0,
        RARE = R1,
        SUPER_RARE = R2,
        LEGENDARY = R3
    }
}
