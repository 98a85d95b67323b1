/*
 * Card base sprite variants per keyword ability; None is zero default.
 */
namespace BravoNor.Game
{
    public enum CardBaseSpriteType : int
    {
        None,
        Armor,
        Deadly,
        Frenzy,
        Strikethrough,
        Truestrike,
        Unhurtable,
        Ambush
    }
}
