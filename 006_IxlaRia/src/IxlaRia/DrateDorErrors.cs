/*
 * Enumerates registration and login error kinds, each tagged with a System.ComponentModel
 * Description text that can differ from the member name.
 */
namespace IxlaRia
{
	public enum DrateDorErrors
	{
		/// <summary>
		/// DEFAULT comes first, so it has value 0 and is what default(DrateDorErrors) or an unset
		/// field holds.
		/// </summary>
		[System.ComponentModel.Description("Default")]
		DEFAULT,
        /// <summary>
        /// The Description text need not match the member name: this one reads REQUIRE_CODE.
        /// </summary>
        [System.ComponentModel.Description("REQUIRE_CODE")]
		EMAIL_ALREADY_SENT,
        [System.ComponentModel.Description("REQUIRE_PASSWORD_OR_CODE")]
		EMAIL_ALREADY_REGISTERED,
        [System.ComponentModel.Description("TOO_MANY_ATTEMPTS")]
		TOO_MANY_ATTEMPTS,
        [System.ComponentModel.Description("Invalid email format.")]
		EMAIL_INVALID,
        [System.ComponentModel.Description("USER_UNDERAGE")]
		USER_UNDERAGE,
        [System.ComponentModel.Description("Invalid date format.")]
		INVALID_DATE,
        [System.ComponentModel.Description("UNKNOWN_LANGUAGE_CODE")]
		UNKNOWN_LANGUAGE_CODE,
        [System.ComponentModel.Description("INVALID_COUNTRY")]
		INVALID_COUNTRY,
        /// <summary>
        /// Both signature members share the description "sig is invalid", so that text alone cannot
        /// tell them apart.
        /// </summary>
        [System.ComponentModel.Description("sig is invalid")]
        SIGNATURE_INVALID,
        [System.ComponentModel.Description("sig is invalid")]
        SIGNATURE_PARAMETER_INVALID,
        [System.ComponentModel.Description("INVALID_CODE")]
        INVALID_CODE,
        [System.ComponentModel.Description("user_status is invalid")]
        USER_STATUS_INVALID,
        [System.ComponentModel.Description("code is invalid")]
        INVALID_PASSWORD,
        [System.ComponentModel.Description("INVALID_EMAIL_ADDRESS")]
        EMAIL_ADDRESS_NOT_REGISTERED,
    }
}
