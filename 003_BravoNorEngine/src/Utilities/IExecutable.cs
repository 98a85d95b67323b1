namespace BravoNor.Engine.Utilities {
    /// <summary>
    /// A unit of work, run once by whoever made it.
    /// </summary>
    public interface IExecutable {
        void Execute();
    }
}
