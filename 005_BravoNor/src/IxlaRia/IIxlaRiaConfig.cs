namespace IxlaRia
{
    /// <summary>
    /// The framework's settings as its parts read them.
    /// </summary>
    public interface IIxlaRiaConfig
    {
        bool SocialSystemEnabled { get; set; }

        string Get(GeneralConfigKey key);

        bool GetBool(GeneralConfigKey key);

        int GetInt(GeneralConfigKey key);

        string Get(PrefabPathConfigKey key);

        string Get(LocalizationConfigKey key);
    }
}
