namespace BravoNor.Utilities
{
    /// <summary>
    /// Makes one scope's debug entries: a node named after the scope, the entries its children.
    /// </summary>
    public abstract class DebugEntrySetBuilder
    {
        private readonly string ScopeName;

        protected DebugEntrySetBuilder(string scopeName)
        {
            ScopeName = scopeName;
        }

        public DebugEntryNode Build()
        {
            var scope = new DebugEntryNode { Name = ScopeName };
            AddEntries(scope);
            return scope;
        }

        /// <summary>
        /// Adds the scope's entries; a scope with nothing to offer in this build adds none.
        /// </summary>
        protected virtual void AddEntries(DebugEntryNode scope)
        {
        }

        protected static NotifierDebugEntryNode ActionEntry(string name, System.Action action)
        {
            var entry = new NotifierDebugEntryNode { Name = name };
            entry.Clicked.AddListener(action);
            return entry;
        }
    }
}
