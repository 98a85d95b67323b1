/*
 * Component subtype ScriptedPlay; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class ScriptedPlay : Component { }
}
