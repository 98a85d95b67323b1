/*
 * Maps int keys to ProgressionNodeRecord, each of which holds its own int-keyed NodeWinLossRecord
 * map.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Data {
    public class ProgressionData {
        public Dictionary<int, ProgressionNodeRecord> ProgressionNodeRecords;
    }
}
