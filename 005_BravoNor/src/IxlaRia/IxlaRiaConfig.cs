/*
 * Holds every setting as an object in one dictionary under a string key, and the typed overloads
 * pass key.ToString() as that string. Reads turn the stored value into a string and parse it for
 * ints and bools, so a missing or unparsable value gives an empty string, 0 or false instead of an
 * error. Initialize never overwrites, so values the host sets before it win.
 */
using System;
using System.Collections.Generic;
using Carrot;

namespace IxlaRia
{
    /// <summary>
    /// The framework's settings: values by string key, where the typed keys stand for their names.
    /// Initialize fills in the defaults that the host has not set.
    /// </summary>
    public class IxlaRiaConfig : IIxlaRiaConfig, ICarrotConfig
    {
        /// <summary>
        /// Built once when the class is first used; the default context injects this same instance
        /// as IIxlaRiaConfig.
        /// </summary>
        private static readonly IxlaRiaConfig instance = new IxlaRiaConfig();

        private readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static IxlaRiaConfig Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Kept outside the dictionary, so Set and the getters never touch it; it starts as true.
        /// </summary>
        public bool SocialSystemEnabled { get; set; } = true;

        public void Initialize()
        {
            // Every default passes false, so a key the host has already set keeps its value.
            Set(GeneralConfigKey.EnableFriendsService, true, false);
            Set(GeneralConfigKey.EnablePresenceService, true, false);
            Set(GeneralConfigKey.EnableMessagingService, true, false);
            Set(GeneralConfigKey.EnableInboxService, true, false);
            Set(GeneralConfigKey.EnableDrateDorService, true, false);
            Set(GeneralConfigKey.FakeFriendNamePrefix, GlobalValues.CHEAT_FAKE_FRIEND_NAME_PREFIX, false);
            Set(GeneralConfigKey.NimbleAuthenticatorFacebook, "AUTHENTICATOR_FACEBOOK", false);
            Set(GeneralConfigKey.NimbleDisplayNameDefaultLength, GlobalValues.LENGTH_OF_DISPLAY_NAME_SET_BY_NIMBLE_BY_DEFAULT, false);
            Set(GeneralConfigKey.NimbleErrorReasonInviteeAlreadyFriend, GlobalValues.NIMBLE_ERROR_REASON_INVITEE_ALREADY_FRIEND, false);
            Set(GeneralConfigKey.NimbleErrorReasonInviteeIsSelf, GlobalValues.NIMBLE_ERROR_REASON_INVITEE_IS_INVITER, false);

            Set(PrefabPathConfigKey.NameEntry, GlobalValues.NAME_ENTRY_PREFAB, false);
            Set(PrefabPathConfigKey.NetworkUnavailable, GlobalValues.NETWORK_NOT_AVAILABLE_PREFAB, false);
            Set(PrefabPathConfigKey.SocialButton, GlobalValues.SOCIAL_BUTTON_PREFAB, false);
            Set(PrefabPathConfigKey.InboxList, GlobalValues.INBOX_LIST_PREFAB, false);
            Set(PrefabPathConfigKey.InboxMessageText, GlobalValues.INBOX_MESSAGE_PREFAB_PLAINTEXT, false);
            Set(PrefabPathConfigKey.InboxMessageAction, GlobalValues.INBOX_MESSAGE_PREFAB_PLAINACTION, false);
            Set(PrefabPathConfigKey.InboxMessageClaim, "Social/Prefabs/InboxMessageClaim", false);
            Set(PrefabPathConfigKey.IdentitySettingsMenu, GlobalValues.IDENTITY_SETTINGS_MENU_PREFAB_PATH, false);
            Set(PrefabPathConfigKey.IdentitySettingsListItem, GlobalValues.IDENTITY_SETTINGS_LIST_ITEM_PREFAB_PATH, false);
            Set(PrefabPathConfigKey.IdentityReconciliationMenu, GlobalValues.IDENTITY_RECONCILIATION_MENU_PREFAB_PATH, false);
            Set(PrefabPathConfigKey.IdentityReconciliationListItem, GlobalValues.IDENTITY_RECONCILIATION_LIST_ITEM_PREFAB_PATH, false);
            Set(PrefabPathConfigKey.IdentityReconciliationConfirmationMenu, GlobalValues.IDENTITY_RECONCILIATION_CONFIRMATION_MENU_PREFAB_PATH, false);

            Set(LocalizationConfigKey.IdentityReconcilliationProfile, GlobalValues.PROFILE, false);
        }

        public void Set(string key, object value, bool overwriteExisting)
        {
            // With overwriteExisting false, only a missing key is written; a key that holds null
            // counts as present and stays null.
            if (overwriteExisting || !Values.ContainsKey(key))
            {
                Values[key] = value;
            }
        }

        public void Set(IDictionary<string, object> configMap, bool overwriteExisting)
        {
            // Applies each pair with the same overwrite rule; a null map throws.
            foreach (KeyValuePair<string, object> pair in configMap)
            {
                Set(pair.Key, pair.Value, overwriteExisting);
            }
        }

        public void Set(GeneralConfigKey key, object value, bool overwriteExisting)
        {
            Set(key.ToString(), value, overwriteExisting);
        }

        public void Set(PrefabPathConfigKey key, string path, bool overwriteExisting)
        {
            Set(key.ToString(), path, overwriteExisting);
        }

        public void Set(LocalizationConfigKey key, string localizationKey, bool overwriteExisting)
        {
            Set(key.ToString(), localizationKey, overwriteExisting);
        }

        private string Get(string key)
        {
            object value;
            // A missing key or a null value gives an empty string. Other values go through
            // Convert.ToString, so true becomes "True" and 5 becomes "5".
            return Values.TryGetValue(key, out value) && value != null ? Convert.ToString(value) : string.Empty;
        }

        public int GetInt(string key)
        {
            int value;
            // "12" gives 12; a missing key or text such as "abc" gives 0.
            return int.TryParse(Get(key), out value) ? value : 0;
        }

        public string Get(GeneralConfigKey key)
        {
            return Get(key.ToString());
        }

        public bool GetBool(GeneralConfigKey key)
        {
            bool value;
            // A stored true turns into "True", which parses back to true. A missing key, or any
            // text that does not parse to true, yields false.
            return bool.TryParse(Get(key.ToString()), out value) && value;
        }

        public int GetInt(GeneralConfigKey key)
        {
            return GetInt(key.ToString());
        }

        public string Get(PrefabPathConfigKey key)
        {
            return Get(key.ToString());
        }

        public string Get(LocalizationConfigKey key)
        {
            return Get(key.ToString());
        }
    }
}
