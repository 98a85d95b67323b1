/*
 * SuperBlockTable is a plain member-less class outside the Component hierarchy.
 */
namespace BravoNor.Engine.Components {
    public class SuperBlockTable { }
}
