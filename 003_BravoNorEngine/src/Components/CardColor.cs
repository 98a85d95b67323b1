namespace BravoNor.Engine.Components {
    /// <summary>
    /// A card's class, one flag each; a hero's colours are the flags of its classes combined.
    /// None (also spelled Colorless) is a card that fits every hero of its faction. The first five
    /// are plant classes, the last five zombie classes.
    /// </summary>
    [System.Flags]
    public enum CardColor {
        None = 0,
        Colorless = None,
        Green = 1 << 0,
        Yellow = 1 << 1,
        Orange = 1 << 2,
        Blue = 1 << 3,
        Purple = 1 << 4,
        Red = 1 << 5,
        Black = 1 << 6,
        White = 1 << 7,
        Brown = 1 << 8,
        Gray = 1 << 9
    }
}
