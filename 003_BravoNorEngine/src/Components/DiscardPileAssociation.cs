/*
 * Component subtype DiscardPileAssociation; everything it has comes from the Component base.
 */
namespace BravoNor.Engine.Components {
    public class DiscardPileAssociation : Component { }
}
