using System.Collections.Generic;
using ProtoBuf;

namespace BravoNor.Engine {
    /// <summary>
    /// The entities of one game.
    /// </summary>
    [ProtoContract]
    public class EntityModel {
        [ProtoMember(1)]
        public List<Entity> Entities = new List<Entity>();

        public List<Entity> GetAllEntities() {
            return Entities;
        }

        /// <summary>The entity with the id, or null.</summary>
        public Entity GetEntityById(int id) {
            return Entities.Find(entity => entity.Id == id);
        }

        /// <summary>The first component of type T of the entity with the id.</summary>
        public T GetComponentByEntityId<T>(int id) where T : Component {
            return (T)GetEntityById(id).GetComponents<T>()[0];
        }
    }
}
