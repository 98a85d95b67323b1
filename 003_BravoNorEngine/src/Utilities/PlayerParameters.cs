namespace BravoNor.Engine.Utilities {
    public class PlayerParameters { }
}
