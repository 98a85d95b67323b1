using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// The local player as the social framework knows them. The instance properties and their
	/// Static* counterparts read and write the same storage, so a value set through the injected
	/// user is seen by code that reads the static one, and the other way round.
	/// </summary>
	public class IxlaRiaUser
	{
		private static string personaID;
		private static string displayName;
		private static bool isCoppaCompliant;
		private static UserPresence playerPresence = UserPresence.CreateDefault_Unknown();
		private static string playerFBId;
		private static string playerFBName;
		private static string playerFBPicUrl;
		private static Dictionary<string, string> personaIDToFBNameMap = new Dictionary<string, string>();
		private static string playerEAEmailId;

		public static string StaticPersonaID { get { return personaID; } set { personaID = value; } }
		public static bool StaticIsCoppaCompliant { get { return isCoppaCompliant; } set { isCoppaCompliant = value; } }
		public static UserPresence StaticPlayerPresence { get { return playerPresence; } set { playerPresence = value; } }
		public static string StaticPlayerFBId { get { return playerFBId; } set { playerFBId = value; } }
		public static string StaticPlayerFBName { get { return playerFBName; } set { playerFBName = value; } }
		public static string StaticPlayerFBPicUrl { get { return playerFBPicUrl; } set { playerFBPicUrl = value; } }
		public static Dictionary<string, string> StaticPersonaIDToFBNameMap { get { return personaIDToFBNameMap; } set { personaIDToFBNameMap = value; } }

		/// <summary>
		/// The game's own presence data, sent with each presence broadcast.
		/// </summary>
		public static string StaticGamePresenceMeta { get; set; }

		public static int StaticInGameFriendsCount { get; set; }

		public static bool StaticIsUserLoggedIntoGameCenter { get; set; }

		public static string StaticPlayerGameCenterAlias { get; set; }

		public string PersonaID { get { return personaID; } set { personaID = value; } }
		public string DisplayName { get { return displayName; } set { displayName = value; } }
		public bool IsCoppaCompliant { get { return isCoppaCompliant; } set { isCoppaCompliant = value; } }
		public UserPresence PlayerPresence { get { return playerPresence; } set { playerPresence = value; } }
		public string PlayerFBId { get { return playerFBId; } set { playerFBId = value; } }
		public string PlayerFBName { get { return playerFBName; } set { playerFBName = value; } }
		public string PlayerFBPicUrl { get { return playerFBPicUrl; } set { playerFBPicUrl = value; } }
		public Dictionary<string, string> PersonaIDToFBNameMap { get { return personaIDToFBNameMap; } set { personaIDToFBNameMap = value; } }
		public string PlayerEAEmailId { get { return playerEAEmailId; } set { playerEAEmailId = value; } }

		/// <summary>
		/// The presence message to broadcast: the given status (the player's current one when none
		/// is given), the COPPA flag, the framework version and the game's metadata, as JSON.
		/// </summary>
		public string BuildUserPresenceMessage(string statusID = null)
		{
			Dictionary<string, object> dataMap = new Dictionary<string, object>();
			dataMap[UserPresenceMessageID.STATE] = statusID ?? playerPresence.StatusID;
			dataMap[UserPresenceMessageID.ISCOPPACOMPLIANT] = isCoppaCompliant;
			dataMap[UserPresenceMessageID.IXLARIAVERSION] = AntConfig.CurrentVersion.ToString();
			if (StaticGamePresenceMeta != null)
			{
				dataMap[UserPresenceMessageID.CUSTOMGAMEMETA] = StaticGamePresenceMeta;
			}
			return new UserPresenceMessage(dataMap).Serialize();
		}
	}
}
