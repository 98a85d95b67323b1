/*
 * Wire format of a presence broadcast: state ID, COPPA compliance flag, version string and
 * optional game-specific data, serialized with JsonUtility. The dictionary constructor fills each
 * field from its UserPresenceMessageID key, using a default when the key is absent. Deserialize
 * fills in a missing version after parsing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxlaRia
{
	public class UserPresenceMessageID
	{
		public static readonly string STATE = "STATE";

		public static readonly string ISCOPPACOMPLIANT = "IS_COPPA_COMPLIANT";

		public static readonly string IXLARIAVERSION = "IXLARIA_VERSION";

		public static readonly string CUSTOMGAMEMETA = "CUSTOM_GAME_META";
	}

	[Serializable]
	public class UserPresenceMessage
	{
		public string State;

		public bool IsCoppaCompliant;

		public string IxlaRiaVersion;

		public string GameCustom = null;

		public UserPresenceMessage (Dictionary <string, object> dataMap)
		{
			// A null map leaves every field at its initializer: State, version and GameCustom
			// null, and the flag false.
			if (dataMap != null)
			{
				// Values are cast directly, so STATE must hold a string and IS_COPPA_COMPLIANT a
				// bool.
				State = dataMap.ContainsKey (UserPresenceMessageID.STATE) ? (string)dataMap [UserPresenceMessageID.STATE] : UserPresenceStandardStatusID.Unknown;
				IsCoppaCompliant = dataMap.ContainsKey (UserPresenceMessageID.ISCOPPACOMPLIANT) ? (bool)dataMap [UserPresenceMessageID.ISCOPPACOMPLIANT] : false;
				IxlaRiaVersion = dataMap.ContainsKey (UserPresenceMessageID.IXLARIAVERSION) ? (string)dataMap [UserPresenceMessageID.IXLARIAVERSION] : AntConfig.UnknownVersion.ToString ();
				GameCustom = dataMap.ContainsKey (UserPresenceMessageID.CUSTOMGAMEMETA) ? (string)dataMap [UserPresenceMessageID.CUSTOMGAMEMETA] : null;
			}
		}

		public string Serialize ()
		{
			string json = JsonUtility.ToJson (this, true);
			return json;
		}

		public static UserPresenceMessage Deserialize (string json)
		{
			UserPresenceMessage message = JsonUtility.FromJson <UserPresenceMessage> (json);
			//Version was added after sensing so it might not exist even though we are sending coppa and state
			//We will default to UNKNOWN_VERSION for unity version so IxlaRia can Error to update remote user
			if (message.IxlaRiaVersion == null)
			{
				message.IxlaRiaVersion = AntConfig.UnknownVersion.ToString ();
			}
			return message;
		}
	}
}
