namespace IxlaRia
{
    /// <summary>
    /// How the social services start: Normal runs the identity and social flow; NoEmbed keeps
    /// social switched off and only caches the identity.
    /// </summary>
    public enum SocialStartConfig
    {
        Normal,
        NoEmbed
    }
}
