using System.Collections.Generic;
using ProtoBuf;

namespace BravoNor.Engine {
    [ProtoContract]
    public class Entity {
        [ProtoMember(1)]
        public int Id;

        [ProtoMember(2)]
        readonly List<Component> components = new List<Component>();

        InstanceManager instanceManager;

        /// <summary>The entity's components of type T, in a pooled list the caller returns.</summary>
        public PoolableList<Component> GetComponents<T>() where T : Component {
            var found = new PoolableList<Component>();
            foreach (var component in components) {
                if (component is T) {
                    found.Add(component);
                }
            }
            return found;
        }

        /// <summary>Whether the entity has a component of type T.</summary>
        public bool HasComponent<T>() where T : Component {
            return components.Exists(component => component is T);
        }

        /// <summary>Adds a component; the entity then answers GetComponents for its type.</summary>
        public void AddComponent(Component component) {
            components.Add(component);
        }

        /// <summary>The faction of the player the entity is; None when it is no player.</summary>
        public FactionType GetFaction() {
            foreach (Components.Player player in GetComponents<Components.Player>()) {
                return player.Faction;
            }
            return FactionType.None;
        }

        /// <summary>The manager the entity's pooled objects go back to.</summary>
        public void SetInstanceManager(InstanceManager instances) {
            instanceManager = instances;
        }
    }
}
