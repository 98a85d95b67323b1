namespace BravoNor.Engine {
    /// <summary>
    /// The side a hero or card belongs to. The code spells the two sides several ways (Plant,
    /// Plants, PLANT, plants ...); each spelling is the same value.
    /// </summary>
    public enum FactionType {
        None,
        Plant,
        Zombie,
        chosenOne,
        invalid,
        Plants = Plant,
        PLANT = Plant,
        plants = Plant,
        ZOMBIE = Zombie,
        zombies = Zombie
    }
}
