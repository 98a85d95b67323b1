using System.Collections.Generic;

namespace BravoNor.Engine {
    /// <summary>
    /// One identity conflict the player settled: the personas offered and the one picked.
    /// </summary>
    public class IdentityReconciliationSelections {
        public List<string> IdentitiesToPickFrom;
        public string IdentityPicked;
    }
}
