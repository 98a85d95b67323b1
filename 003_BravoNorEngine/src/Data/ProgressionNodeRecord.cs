/*
 * Maps int keys to NodeWinLossRecord entries; ProgressionData keeps one of these per int key.
 */
using System.Collections.Generic;

namespace BravoNor.Engine.Data {
    public class ProgressionNodeRecord {
        public Dictionary<int, NodeWinLossRecord> NodeRecords;
    }
}
