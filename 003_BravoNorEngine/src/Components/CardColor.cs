namespace BravoNor.Engine.Components {
    public enum CardColor {
    }
}
