namespace BravoNor.Engine.Data {
    public class CustomDeckList { }
}
