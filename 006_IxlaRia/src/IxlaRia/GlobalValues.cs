/*
 * Shared constants for the social features: localization keys for friend-challenge text, resource
 * paths of the social menu prefabs, authenticator and profile keys, and limits and timeouts for
 * friends, network waits, toasts and chat retries. Every member is static readonly, so values are
 * fixed when the type is initialized and are read directly by other classes.
 * NimbleService_ChatService, for example, flags a received chat message as old once it is more
 * than MAXIMUM_AGE_TO_SHOW_TOASTER_IN_SECONDS, 180 seconds, past its timestamp.
 */
namespace IxlaRia
{
    public class GlobalValues
    {
        // This is the amount of cards that need to be collected before
        // a user is allowed to assume a new identity.
        public static readonly int CARDS_COLLECTED_FOR_A_NEW_PROFILE;

        public static readonly string Challenge_IncomingToast = "FRIEND_CHALLENGE_IN_TOAST";
        public static readonly string Challenge_AutoDeclineToast = "FRIEND_CHALLENGE_AUTO_DECLINE";
        /// <summary>
        /// The speech-bubble keys are mirrored: the local player's bubble and the invite opponent's
        /// bubble both use the REQUEST key, while the local opponent's and the invite player's both
        /// use the ACCEPT key.
        /// </summary>
        public static readonly string LocalPlayerReadyBubbleText = "FRIEND_CHALLENGE_SPEECHBUBBLE_REQUEST";
        public static readonly string LocalOpponentReadyBubbleText = "FRIEND_CHALLENGE_SPEECHBUBBLE_ACCEPT";
        public static readonly string InvitePlayerReadyBubbleText = "FRIEND_CHALLENGE_SPEECHBUBBLE_ACCEPT";
        public static readonly string InviteOpponentReadyBubbleText = "FRIEND_CHALLENGE_SPEECHBUBBLE_REQUEST";
        public static readonly string InviteOpponentDeclinedText = "FRIEND_CHALLENGE_SPEECHBUBBLE_DECLINE";
        /// <summary>
        /// The local side uses the OUT header key and the invite side the IN header key.
        /// </summary>
        public static readonly string LocalTitleText = "FRIEND_CHALLENGE_OUT_HEADER";
        public static readonly string InviteTitleText = "FRIEND_CHALLENGE_IN_HEADER";
        public static readonly string VerifyingDrateDorAndAuthCode = "VERIFYING_DRATEDOR_OR_AUTHCODE";

        /// <summary>
        /// Each path points into Social/Prefabs; moving or renaming a prefab there means changing
        /// its string here to match exactly.
        /// </summary>
        public static readonly string MENU_PREFAB = "Social/Prefabs/MenuChallenge";

        public static readonly string INBOX_LIST_PREFAB = "Social/Prefabs/InboxListPrefab";
        public static readonly string INBOX_MESSAGE_PREFAB_PLAINTEXT = "Social/Prefabs/InboxMessagePlaintext";

        public static readonly string INBOX_MESSAGE_PREFAB_PLAINACTION = "Social/Prefabs/InboxMessagePlainAction";

        public static readonly string PLAYER_CHAT_PREFAB = "Social/Prefabs/PlayerChatPrefab";
        public static readonly string PLAYER_PROFILE_PREFAB = "Social/Prefabs/PlayerProfilePrefab";

        public static readonly string CHAT_MESSAGE_PLAYER_PREFAB = "Social/Prefabs/ChatMessagePlayer";
        public static readonly string CHAT_MESSAGE_FRIEND_PREFAB = "Social/Prefabs/ChatMessageFriend";
        public static readonly string CHAT_MESSAGE_SYSTEM_PREFAB = "Social/Prefabs/ChatMessageSystem";

        public static readonly string ADD_FRIEND_PREFAB = "Social/Prefabs/MenuAddFriend";
        public static readonly string DELETE_FRIEND_PREFAB = "Social/Prefabs/MenuRemoveFriend";
        public static readonly string FRIENDS_MENU_PREFAB_PATH = "Social/Prefabs/MenuFriends";
        public static readonly string INVITATION_ENTRY_PREFAB = "Social/Prefabs/MenuInboundInvite";
        public static readonly string FRIEND_ENTRY_PREFAB = "Social/Prefabs/FriendListItem";

        public static readonly string IDENTITY_RECONCILIATION_MENU_PREFAB_PATH = "Social/Prefabs/MenuIdentityReconciliation";
        public static readonly string IDENTITY_RECONCILIATION_CONFIRMATION_MENU_PREFAB_PATH = "Social/Prefabs/MenuIdentityReconciliationConfirmation";
        public static readonly string IDENTITY_RECONCILIATION_LIST_ITEM_PREFAB_PATH = "Social/Prefabs/IdentityReconciliationListItem";

        public static readonly string IDENTITY_SETTINGS_MENU_PREFAB_PATH = "Social/Prefabs/MenuIdentitySettings";
        public static readonly string IDENTITY_SETTINGS_LIST_ITEM_PREFAB_PATH = "Social/Prefabs/IdentitySettingsListItem";

        public static readonly string FETCH_SOCIAL_DATA_VIEW_PREFAB_PATH = "Social/Prefabs/MenuSocialDataNotLoaded";

        public static readonly string NAME_ENTRY_PREFAB = "Social/Prefabs/NameEntryPrefab";
        public static readonly string NOT_CONNECTED_PREFAB = "Social/Prefabs/MenuNotConnected";
        /// <summary>
        /// Shares its path with NOT_CONNECTED_PREFAB, so both constants name the same prefab.
        /// </summary>
        public static readonly string NETWORK_NOT_AVAILABLE_PREFAB = "Social/Prefabs/MenuNotConnected";
        public static readonly string SOCIAL_BUTTON_PREFAB = "Social/Prefabs/SocialButton";
        public static readonly string TOASTERVIEW_PREFAB = "Social/Prefabs/ToasterPrefab";

        public static readonly string DRATEDORLOGIN_MENU_PREFAB_PATH = "Social/Prefabs/DrateDorLoginPrefab";
        public static readonly string DRATEDOR_SUCCESSFULLY_CREATED_MENU_PREFAB_PATH = "Social/Prefabs/DrateDorSuccessfullyCreatedPrefab";

        /// <summary>
        /// Keys naming the Game Center and Google authenticators and the profile entry; their text
        /// differs from the AuthenticatorKeys values, so the two sets are not interchangeable.
        /// </summary>
        public static readonly string AUTHENTICATOR_IOS_GAME_CENTER = "AUTHENTICATOR_IOS_GAME_CENTER";
        public static readonly string AUTHENTICATOR_GOOGLE = "AUTHENTICATOR_GOOGLE";
        public static readonly string PROFILE = "PROFILE";

        public static readonly string CHEAT_FAKE_FRIEND_NAME_PREFIX = "FakeFriend_";

        //Potential magic number, can not verify against nimble by itself.
        public static readonly int LENGTH_OF_DISPLAY_NAME_SET_BY_NIMBLE_BY_DEFAULT = 16;
        /// <summary>
        /// These limits are plain values with no checks of their own; any code that enforces them
        /// does so itself.
        /// </summary>
        public static readonly int MaxFriendsAllowed = 50;

        // Maximum time to wait before assuming the network is dead.
        public static readonly float MAXIMUM_TIME_TO_WAIT_BEFORE_ASSUMING_NETWORK_IS_DEAD = 30f;

        // Maximum time to allow a message to hang on the screen to be able to be displayed in seconds.
        public static readonly int MAXIMUM_AGE_TO_SHOW_TOASTER_IN_SECONDS = 180;

        // Number of times we should retry sending a chat message.
        public static readonly int MAXIMUM_CHAT_MESSAGE_SEND_RETRY_LIMIT = 5; 

        /// <summary>
        /// Reason strings for two friend-invite failures: the invitee is already a friend, or the
        /// invitee is the inviter.
        /// </summary>
        public static readonly string NIMBLE_ERROR_REASON_INVITEE_ALREADY_FRIEND = "INVITEE_ALREADY_FRIEND";

        public static readonly string NIMBLE_ERROR_REASON_INVITEE_IS_INVITER = "INVITEE_IS_INVITER";
    }
}
