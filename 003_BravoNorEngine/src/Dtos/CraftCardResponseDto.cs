namespace BravoNor.Engine.Dtos {
    /// <summary>
    /// The crafting server's answer to a sale of cards. The client reads nothing of it: the
    /// inventory sync that follows brings the cards and sparks that changed.
    /// </summary>
    public class CraftCardResponseDto { }
}
