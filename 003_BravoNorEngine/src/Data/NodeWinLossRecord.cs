/*
 * Member-less class stored as the values of ProgressionNodeRecord.NodeRecords.
 */
namespace BravoNor.Engine.Data {
    public class NodeWinLossRecord { }
}
