namespace BravoNor.Engine {
    /// <summary>
    /// The two sides; the upper-case spellings some callers use name the same values.
    /// </summary>
    public enum FactionType {
        None,
        Plant,
        Zombie,
        PLANT = Plant,
        ZOMBIE = Zombie
    }
}
