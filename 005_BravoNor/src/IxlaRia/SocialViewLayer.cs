namespace IxlaRia
{
    /// <summary>
    /// The layers of the social views the game shows, hides and hears about.
    /// </summary>
    public enum SocialViewLayer
    {
        NameEntry,
        FriendScreen,
        IdentitySettings,
        IdentityConflictResolver
    }
}
