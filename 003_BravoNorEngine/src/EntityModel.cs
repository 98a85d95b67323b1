namespace BravoNor.Engine {
    public class EntityModel { }
}
