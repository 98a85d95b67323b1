namespace BravoNor.Engine.Data {
    /// <summary>
    /// The counters kept on the user, by name.
    /// </summary>
    public enum UserTag {
        ShowAllCards,
        TeamBuilder,
        FREE_CARD_TRAINING
    }
}
