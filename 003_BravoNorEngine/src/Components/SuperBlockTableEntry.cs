/*
 * Declares SuperBlockTableEntry as a plain class with no members and no Component base.
 */
namespace BravoNor.Engine.Components {
    public class SuperBlockTableEntry { }
}
