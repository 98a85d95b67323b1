namespace BravoNor.Engine.Components {
    /// <summary>
    /// The player entity an entity (a card) belongs to.
    /// </summary>
    public class Owner : Component {
        public int OwnerId;
    }
}
