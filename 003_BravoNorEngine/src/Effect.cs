namespace BravoNor.Engine {
    public abstract class Effect {
        /// <summary>Order of the effect within its group, set when it is collected.</summary>
        public int SortingIndex;
    }
}
