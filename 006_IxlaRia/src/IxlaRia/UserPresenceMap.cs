/*
 * Lookup table from status ID strings to UserPresence meanings. It is filled with the Offline,
 * Online and Busy defaults on construction and can be extended with custom meanings. Find maps the
 * empty string to Offline and any unknown ID to DefaultMeaning, the Unknown meaning, which is held
 * outside the dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IxlaRia
{
	public class UserPresenceMap
	{
		public Dictionary <string, UserPresence> PresenceMap = new Dictionary <string, UserPresence> ();

		public UserPresence DefaultMeaning;

		public UserPresenceMap ()
		{
			CreateDefaults ();
		}

		/// <summary>
		///     How many Presence meanings are defined.
		///     Includes custom meanings too
		/// </summary>
		public int Count {
			get {
				return PresenceMap.Count; 
			}
		}

		/// <summary>
		/// The first meaning for a StatusID wins; a duplicate is logged and dropped, so Add cannot
		/// replace a default.
		/// </summary>
		public void Add (UserPresence meaning)
		{
			if (PresenceMap.ContainsKey (meaning.StatusID))
			{
				IxlaRiaLog.LogWarning ("UserPresenceMap : Attempted to add a second copy of the presence meaning for : [" + meaning.StatusID + "]");
			}
			else
			{
				PresenceMap.Add (meaning.StatusID, meaning);
			}
		}

		public UserPresence Find (string statusID)
		{
			if (statusID == string.Empty)
			{
				statusID = UserPresenceStandardStatusID.Offline;
			}

			UserPresence presence;

			if (PresenceMap.TryGetValue (statusID, out presence))
			{
				return presence;
			}
			else
			{
				IxlaRiaLog.LogWarning ("UserPresenceMap : Attempted to map presence ID [" + statusID + "] but no match so using default.");
				return DefaultMeaning;
			}
		}

		/// <summary>
		/// Draws with replacement, so entries can repeat: count 5 over the three defaults yields
		/// five picks among Offline, Online and Busy.
		/// </summary>
		public List <UserPresence> GetRandomValues (int count)
		{
			var keys = new List <UserPresence> (PresenceMap.Values);
			var mapped = new List <UserPresence> ();

			var rand = new System.Random ();
			var randKeys = keys.Count;

			for (int i = 0; i < count; ++i)
				mapped.Add (keys [rand.Next (randKeys)]);

			return mapped;
		}

		public void CreateDefaults ()
		{
			DefaultMeaning = UserPresence.CreateDefault_Unknown ();
			Add (UserPresence.CreateDefault_Offline ());
			Add (UserPresence.CreateDefault_Online ());
			Add (UserPresence.CreateDefault_Busy ());
		}
	}
}
