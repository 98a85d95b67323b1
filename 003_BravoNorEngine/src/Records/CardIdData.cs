/*
 * Pairs an entity's id with the card guid that Card.GetGuid reads from it; both values are fixed
 * once the object is built.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Records {
    public class CardIdData {
        public readonly int EntityId;
        public readonly int CardGuid;

        public static CardIdData CreateFromEntity(Entity entity) {
            var guid = Card.GetGuid(entity);
            return new CardIdData(entityId: entity.Id, cardGuid: guid);
        }

        public CardIdData(int entityId, int cardGuid) {
            EntityId = entityId;
            CardGuid = cardGuid;
        }
    }
}
