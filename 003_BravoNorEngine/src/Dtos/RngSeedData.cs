namespace BravoNor.Engine.Dtos {
    public class RngSeedData { }
}
