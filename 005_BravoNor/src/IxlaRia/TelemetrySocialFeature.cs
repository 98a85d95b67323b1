namespace IxlaRia
{
    /// <summary>
    /// The social feature a telemetry event comes from; NONE leaves the view's own.
    /// </summary>
    public enum TelemetrySocialFeature
    {
        NONE,
        ACCOUNT_SETTINGS,
        FRIENDS_LIST,
        SettingsScreen,
        ReturningPlayerScreen
    }
}
