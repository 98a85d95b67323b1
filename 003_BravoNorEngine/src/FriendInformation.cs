namespace BravoNor.Engine {
    /// <summary>
    /// What the game keeps of a friend between runs: whether the friend is COPPA compliant.
    /// </summary>
    public class FriendInformation {
        public bool IsCoppaCompliant;
    }
}
