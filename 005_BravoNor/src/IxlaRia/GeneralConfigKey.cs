namespace IxlaRia
{
    /// <summary>
    /// Keys of the framework's general settings in IxlaRiaConfig.
    /// </summary>
    public enum GeneralConfigKey
    {
        EnableFriendsService,
        EnablePresenceService,
        EnableMessagingService,
        EnableInboxService,
        EnableDrateDorService,
        FakeFriendNamePrefix,
        NimbleAuthenticatorFacebook,
        NimbleDisplayNameDefaultLength,
        NimbleErrorReasonInviteeAlreadyFriend,
        NimbleErrorReasonInviteeIsSelf
    }
}
