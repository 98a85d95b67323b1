namespace BravoNor.Engine {
    /// <summary>
    /// The game's instance manager: a pooled object handed back is made ready for reuse.
    /// </summary>
    public class InstanceManagerImpl : InstanceManager {
        public void Return(Poolable poolable) {
            poolable.HandleReturnToPool(this);
        }
    }
}
