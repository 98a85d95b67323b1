namespace BravoNor.Engine {
    public enum PvpMode {
        Casual
    }
}
