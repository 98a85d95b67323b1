namespace BravoNor.Engine.Dtos {
    public class CommandFailureResponseDto { }
}
