using System.Collections.Generic;

namespace BravoNor.Engine {
    /// <summary>A list that can go back to the pool; returning it empties it.</summary>
    public class PoolableList<T> : List<T>, Poolable {
        public void HandleReturnToPool(InstanceManager instanceManager) {
            Clear();
        }
    }
}
