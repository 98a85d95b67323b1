namespace BravoNor.Engine {
    /// <summary>Takes pooled objects back.</summary>
    public interface InstanceManager {
        void Return(Poolable poolable);
    }
}
