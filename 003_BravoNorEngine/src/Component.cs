namespace BravoNor.Engine {
    public abstract class Component { }
}
