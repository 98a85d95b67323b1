namespace BravoNor.Utilities
{
    /// <summary>
    /// An entry showing a value the menu steps up and down.
    /// </summary>
    public abstract class AbstractDataDebugEntryNode : DebugEntryNode
    {
        public abstract string GetValueText();

        public abstract void Increment();

        public abstract void Decrement();
    }
}
