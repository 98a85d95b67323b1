/*
 * Defines the standard presence status IDs and UserPresence, the meaning attached to a status. A
 * meaning records whether the user counts as online, can be challenged, or can be shown chat
 * toasts, plus a message assigned from UserPresenceStandardLocalizationKeys. Static factories
 * build the four standard meanings, and Online is the only one allowing challenges and chat
 * toasts.
 */
using UnityEngine;

namespace IxlaRia
{
	public class UserPresenceStandardStatusID
	{
		public static readonly string Unknown = "UNKNOWN";

		public static readonly string Offline = "OFFLINE";

		public static readonly string Online = "ONLINE";

		public static readonly string Busy = "BUSY";
	}

	public class UserPresence
	{
		public bool Challengeable;

		public bool CanChatToast;

		public bool IsOnline;

		public string LocalizedStatusMessage;

		public string StatusID;

		public override string ToString ()
		{
			// The Online default prints "ONLINE : Online [True] Challenge [True] CanChatToast
			// [True]", then its localized message on an indented second line.
			return string.Format ("{0} : Online [{1}] Challenge [{2}] CanChatToast [{3}]\n \\__ Localized [{4}]", StatusID, IsOnline, Challengeable, CanChatToast, LocalizedStatusMessage);
		}

		#region Static Accessors

		/// <summary>
		/// The fallback meaning counts as online but not challengeable.
		/// </summary>
		public static UserPresence CreateDefault_Unknown ()
		{
			// Leaves LocalizedStatusMessage null, unlike the other three defaults.
			var map = new UserPresence ();
			map.CanChatToast = false;
			map.Challengeable = false;
			map.IsOnline = true;
			map.StatusID = UserPresenceStandardStatusID.Unknown;
			return map;
		}

		public static UserPresence CreateDefault_Offline ()
		{
			var map = new UserPresence ();
			map.CanChatToast = false;
			map.Challengeable = false;
			map.IsOnline = false;
			map.StatusID = UserPresenceStandardStatusID.Offline;
			map.LocalizedStatusMessage = UserPresenceStandardLocalizationKeys.Offline;
			return map;
		}

		public static UserPresence CreateDefault_Online ()
		{
			return new UserPresence {CanChatToast = true, Challengeable = true, IsOnline = true, StatusID = UserPresenceStandardStatusID.Online, LocalizedStatusMessage = UserPresenceStandardLocalizationKeys.Online};
		}

		public static UserPresence CreateDefault_Busy ()
		{
			// Busy still counts as online but blocks challenges and chat toasts.
			var map = new UserPresence ();
			map.CanChatToast = false;
			map.Challengeable = false;
			map.IsOnline = true;
			map.StatusID = UserPresenceStandardStatusID.Busy;
			map.LocalizedStatusMessage = UserPresenceStandardLocalizationKeys.Busy;
			return map;
		}

		#endregion // Static Accessors
	}
}
