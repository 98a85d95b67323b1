namespace BravoNor.Engine.Dtos {
    public class JoinGameWithTicketCommandDto { }
}
