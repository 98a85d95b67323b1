using System.Collections.Generic;

namespace BravoNor.Utilities
{
    /// <summary>
    /// An entry that, when opened, lists lines of detail, read at each opening.
    /// </summary>
    public abstract class DetailListDebugEntryNode : DebugEntryNode
    {
        public abstract IList<string> GetDetails();
    }
}
