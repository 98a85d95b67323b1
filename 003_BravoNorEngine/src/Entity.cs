using System.Collections.Generic;

namespace BravoNor.Engine {
    public class Entity {
        public int Id;

        readonly List<Component> components = new List<Component>();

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
    }
}
