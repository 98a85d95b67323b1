/*
 * Plain class with no members that, unlike its neighbours, does not derive from Component.
 */
namespace BravoNor.Engine.Components.Data {
    public class CardPoolEntry { }
}
