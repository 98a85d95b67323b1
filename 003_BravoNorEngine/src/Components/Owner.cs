namespace BravoNor.Engine.Components {
    public class Owner : Component { }
}
