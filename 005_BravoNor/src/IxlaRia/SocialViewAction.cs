namespace IxlaRia
{
    /// <summary>
    /// What happened to a social view, as told to the game.
    /// </summary>
    public enum SocialViewAction
    {
        Visible,
        Completed,
        FailureNimbleSubmitData
    }
}
