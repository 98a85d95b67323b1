namespace BravoNor.Engine.Components {
    public enum RarityValue {
        R0,
        R1,
        R2,
        R3,
        R4,
        Event
    }
}
