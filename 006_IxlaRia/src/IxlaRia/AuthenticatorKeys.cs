/*
 * Holds the fixed identifier strings for the sign-in providers an account can be linked to, plus
 * one for an unknown provider.
 */
namespace IxlaRia
{
    public class AuthenticatorKeys
    {
        public static readonly string UNKNOWN = "UNKNOWN";
        public static readonly string GAME_CENTER = "GAMECENTER";
        public static readonly string FACEBOOK = "FACEBOOK";
        public static readonly string GOOGLE_PLAY = "GOOGLE";
        public static readonly string EA_ACCOUNT = "EA_ACCOUNT";
    }
}
