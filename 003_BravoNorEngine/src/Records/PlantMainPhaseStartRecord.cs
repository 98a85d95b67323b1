/*
 * Declares PlantMainPhaseStartRecord as a record class with no members.
 */
namespace BravoNor.Engine.Records {
    public class PlantMainPhaseStartRecord { }
}
