namespace BravoNor.Engine.Dtos {
    public class PlayerSelectionData { }
}
