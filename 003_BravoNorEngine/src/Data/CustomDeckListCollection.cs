namespace BravoNor.Engine.Data {
    public class CustomDeckListCollection { }
}
