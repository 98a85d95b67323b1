/*
 * FreeSunCost is a member-less Component subclass, separate from SunCost.
 */
namespace BravoNor.Engine.Components {
    public class FreeSunCost : Component { }
}
