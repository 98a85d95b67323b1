/*
 * Holds a player's FactionType in its single public field, Faction.
 */
namespace BravoNor.Engine.Utilities {
    public class PlayerParameters {
        public FactionType Faction;
    }
}
