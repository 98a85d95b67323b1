namespace IxlaRia
{
    /// <summary>
    /// Keys of the social views' prefab paths in IxlaRiaConfig.
    /// </summary>
    public enum PrefabPathConfigKey
    {
        NameEntry,
        NetworkUnavailable,
        SocialButton,
        InboxList,
        InboxMessageText,
        InboxMessageAction,
        InboxMessageClaim,
        IdentitySettingsMenu,
        IdentitySettingsListItem,
        IdentityReconciliationMenu,
        IdentityReconciliationListItem,
        IdentityReconciliationConfirmationMenu
    }
}
