/*
 * Declares ModifiableCounterGroup as a plain class with no members and no Component base.
 */
namespace BravoNor.Engine.Components.Data {
    public class ModifiableCounterGroup { }
}
