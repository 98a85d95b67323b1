namespace BravoNor.Engine.Data {
    public class LocalData { }
}
