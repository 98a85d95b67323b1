using System.Collections.Generic;

namespace BravoNor.Engine {
    /// <summary>
    /// The identity conflicts the player settled, in order.
    /// </summary>
    public class IdentityReconciliationHistory {
        public List<IdentityReconciliationSelections> Selections;
    }
}
