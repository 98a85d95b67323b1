namespace BravoNor.Engine.Components {
    public class Player : Component { }
}
