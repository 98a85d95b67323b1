namespace BravoNor.Engine.Data {
    /// <summary>
    /// What the device remembers between runs: the identity conflicts settled and what is known of
    /// each friend.
    /// </summary>
    public class LocalData {
        public IdentityReconciliationHistory ProfileSelectionHistory;
        public FriendsInformationCache FriendsInformationCache;
    }
}
