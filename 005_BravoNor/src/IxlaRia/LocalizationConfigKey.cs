namespace IxlaRia
{
    /// <summary>
    /// Keys of the localization keys the framework's views use, in IxlaRiaConfig.
    /// </summary>
    public enum LocalizationConfigKey
    {
        IdentityReconcilliationProfile
    }
}
