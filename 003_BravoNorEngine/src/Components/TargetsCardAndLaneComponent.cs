/*
 * Component subtype TargetsCardAndLaneComponent; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class TargetsCardAndLaneComponent : Component { }
}
