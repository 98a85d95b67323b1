namespace BravoNor.Engine.Dtos {
    public class Play { }
}
