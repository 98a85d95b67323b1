/*
 * Holds string constants that pair named error conditions with the exact text reported for each. A
 * constant's name and its value often differ, for example EMAIL_ALREADY_SENT holds "REQUIRE_CODE",
 * so matching goes by the value.
 */
namespace IxlaRia
{
	public class DrateDorErrorDescriptions
	{
		public const string EMAIL_ALREADY_SENT = "REQUIRE_CODE";
		public const string EMAIL_ALREADY_REGISTERED = "REQUIRE_PASSWORD_OR_CODE";
		public const string TOO_MANY_ATTEMPTS = "TOO_MANY_ATTEMPTS";
		public const string EMAIL_INVALID = "Invalid email format.";
		public const string USER_UNDERAGE = "USER_UNDERAGE";
		public const string INVALID_DATE = "Invalid date format.";
		public const string UNKNOWN_LANGUAGE_CODE = "UNKNOWN_LANGUAGE_CODE";
		public const string INVALID_COUNTRY = "INVALID_COUNTRY";
		public const string SIGNATURE_INVALID = "sig is invalid";
		/// <summary>
		/// Same text as SIGNATURE_INVALID, so a received string cannot tell these two conditions
		/// apart.
		/// </summary>
		public const string SIGNATURE_PARAMETER_INVALID = "sig is invalid";
		public const string INVALID_CODE = "INVALID_CODE";
		public const string USER_STATUS_INVALID = "user_status is invalid";
		public const string INVALID_PASSWORD = "code is invalid";
		public const string EMAIL_ADDRESS_NOT_REGISTERED = "INVALID_EMAIL_ADDRESS";
	}
}
