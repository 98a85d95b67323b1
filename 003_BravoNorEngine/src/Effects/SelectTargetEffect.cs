/*
 * Effect carrying a list of selected target ids, a TargetingPhase and an OrderInLane.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Effects {
    public class SelectTargetEffect : Effect {
        public List<int> SelectedTargetIds;
        public TargetingPhase Phase;
        public int OrderInLane;
    }
}
