namespace BravoNor.Engine.Dtos {
    public class CommandSuccessResponseDto { }
}
