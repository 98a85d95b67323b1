namespace BravoNor.Engine {
    /// <summary>
    /// The values a card entity shows at one moment of the game: its cost, attack and health.
    /// </summary>
    public class EntityState {
        public int SunCost;
        public int Attack;
        public int Health;
    }
}
