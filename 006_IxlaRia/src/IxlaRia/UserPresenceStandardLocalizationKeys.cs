/*
 * Localization keys for a friend's presence state; the unknown key has the same text as
 * AuthenticatorKeys.UNKNOWN.
 */
namespace IxlaRia
{
    public class UserPresenceStandardLocalizationKeys
    {
        public static readonly string Unknown = "UNKNOWN";
        public static readonly string Offline = "FRIEND_PRESENCE_OFFLINE";
        public static readonly string Online =  "FRIEND_PRESENCE_ONLINE";
        public static readonly string Busy =    "FRIEND_PRESENCE_BUSY";
    }
}
