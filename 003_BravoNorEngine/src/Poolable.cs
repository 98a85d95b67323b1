namespace BravoNor.Engine {
    /// <summary>An object that goes back to a pool for reuse.</summary>
    public interface Poolable {
        void HandleReturnToPool(InstanceManager instanceManager);
    }
}
