namespace BravoNor.Engine.Components {
    public class Card : Component {
        public int Guid;

        /// <summary>The guid of the entity's card component.</summary>
        public static int GetGuid(Entity entity) {
            return ((Card)entity.GetComponents<Card>()[0]).Guid;
        }
    }
}
