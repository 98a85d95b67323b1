namespace BravoNor.Utilities
{
    /// <summary>
    /// An entry that does something when chosen.
    /// </summary>
    public abstract class ActionableEntryNode : DebugEntryNode
    {
        public abstract void Execute();
    }
}
