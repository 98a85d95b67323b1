/*
 * PlayerIdData is a plain member-less class that does not derive from Component.
 */
namespace BravoNor.Engine.Components {
    public class PlayerIdData { }
}
