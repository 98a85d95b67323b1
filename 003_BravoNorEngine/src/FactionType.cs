namespace BravoNor.Engine {
    public enum FactionType {
        None
    }
}
