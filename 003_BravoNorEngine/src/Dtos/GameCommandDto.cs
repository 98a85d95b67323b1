namespace BravoNor.Engine.Dtos {
    public class GameCommandDto { }
}
