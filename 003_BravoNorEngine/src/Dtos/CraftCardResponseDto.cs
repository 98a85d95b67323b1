using System.Collections.Generic;

namespace BravoNor.Engine.Dtos {
    /// <summary>
    /// The crafting server's answer to a sale of cards: the cards sold (id and count), how many
    /// and the sparks paid. The inventory sync that follows brings the cards and sparks that
    /// changed; the sale itself is reported to the telemetry.
    /// </summary>
    public class CraftCardResponseDto {
        public Dictionary<string, int> soldCards;
        public int soldCount;
        public int sparks;
    }
}
