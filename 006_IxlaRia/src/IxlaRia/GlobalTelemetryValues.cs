/*
 * Fixed telemetry strings: names for UI behavior start and complete events, and field names for
 * entry source, type, subtype and the user's Facebook ID and friend fields. It also holds the type
 * and subtype values logged when a player clicks or confirms a profile reconciliation choice
 * between a new and the current profile.
 */
namespace IxlaRia
{
    public class GlobalTelemetryValues
    {
        public static readonly string TELEMETRY_UIBEHAVIOR_START = "UIBehavior_Start";
        public static readonly string TELEMETRY_UIBEHAVIOR_COMPLETE = "UIBehavior_Complete";
        public static readonly string TELEMETRY_UIBEHAVIOR_ENTRY_SOURCE = "EntrySource";
        public static readonly string TELEMETRY_UIBEHAVIOR_TYPE = "Type";
        public static readonly string TELEMETRY_UIBEHAVIOR_SUBTYPE = "Subtype";
        public static readonly string TELEMETRY_USER_FBID = "User_FBID";
        public static readonly string TELEMETRY_USER_FB_FRIENDS = "User_FBFriends";
        public static readonly string TELEMETRY_USER_INGAME_FRIENDS = "User_InGameFriends";
        public static readonly string TELEMETRY_TYPE_FOR_CLICK = "ProfileReconClick";
        public static readonly string TELEMETRY_TYPE_FOR_SUBMIT = "ProfileReconConfirm";
        public static readonly string TELEMETRY_SUBTYPE_FOR_NEW_PROFILE_CHOSEN = "NewProfile";
        public static readonly string TELEMETRY_SUBTYPE_FOR_CURRENT_PROFILE_CHOSEN = "CurrentProfile";
    }
}
