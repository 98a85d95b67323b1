using SimpleJSON;

namespace IxlaRia
{
	public static class IxlaRiaUtilities
	{
		/// <summary>
		/// The error's code, domain and reason on one line ("no error" for none).
		/// </summary>
		public static string BridgeErrorToString(NimbleBridge_Error error)
		{
			if (error == null || error.IsNull())
			{
				return "no error";
			}
			return "Error #" + error.GetCode() + " (" + error.GetDomain() + "): " + error.GetReason();
		}

		/// <summary>
		/// A server error reason is JSON with an error_description; other reasons are their own description.
		/// </summary>
		public static string GetErrorDescriptionFromNimbleErrorReason(string reason)
		{
			if (string.IsNullOrEmpty(reason) || !reason.TrimStart().StartsWith("{"))
			{
				return reason;
			}
			string description = JSON.Parse(reason)["error_description"].Value;
			return string.IsNullOrEmpty(description) ? reason : description;
		}
	}
}
