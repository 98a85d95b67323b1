/*
 * Turns the player's Facebook friends into in-game friends. First it fetches friend IDs and names,
 * then, once the nexus is ready, it asks for the personas linked to those IDs. Matches are written
 * to IxlaRiaUser.StaticPersonaIDToFBNameMap and added to the friends database. Personas not
 * already in the friends map are subscribed to presence updates. The two fields carry data from
 * the first callback to the second, so RequestPersonaForFriends must run after
 * FBFriendsIDsCallback has filled them.
 */
using System.Collections.Generic;

using Carrot;
using IxlaRia;
using UnityEngine;
using UnityEngine.Serialization;
using SimpleJSON;

namespace NimbleCommands
{	
	/// <summary>
	/// Nimble command request Facebook friends info.
	/// </summary>
	public class NimbleCommand_Facebook_RequestFriendsInfo : NimbleCommand
	{
        /// <summary>
        /// These are the Facebook IDs sent to the persona lookup. They are rebuilt on each
        /// successful ID fetch.
        /// </summary>
        HashSet<string> friendsFacebookIDs;
        /// <summary>
        /// Maps a Facebook ID to a display name. The persona callback uses it to name each returned
        /// persona.
        /// </summary>
        Dictionary<string, string> FBIDToFBNameMap;

		public NimbleCommand_Facebook_RequestFriendsInfo () : base () {
		}
		
		protected override void StartCommand()
		{
			RequestFriendsInfo();
		}
		
		#region Nimble_Facebook
		
		/// <summary>
		/// RequestFriendsInfo for FB
		/// </summary>
		public void RequestFriendsInfo () {
			// Relies on the static flag set by the login command. Without it, the command fails
			// without making any request.
			if(NimbleFacebookWrapper.isLoggedIn) {
				IxlaRiaLog.Log("=> Attempting to fetch IDs of FB friends. The user is logged in.");

				Dictionary<string, string> @params = new Dictionary<string, string>{{"fields", "id,name"}};
				NimbleFacebook.RequestFriendsInfo(@params, FBFriendsIDsCallback);
			}
			else {
				IxlaRiaLog.LogError("=> Need to log into FB first to be able to fetch friends data");
				status = CommandStatus.Fail;
				OnDone();
			}
		}

        public void RequestPersonaForFriends() {
            // Facebook IDs are resolved to Nimble personas under the Facebook authenticator.
            NimbleNexus.RequestPersonaForFriends("AUTHENTICATOR_FACEBOOK", friendsFacebookIDs, FBFriendsPersonasCallback);
        }

		void FBFriendsIDsCallback (JSONNode data, NimbleBridge_Error error)
		{
			if (error != null && !error.IsNull())
			{
				IxlaRiaLog.LogError("=> Error fetching IDs from Facebook");
				status = CommandStatus.Fail;
				OnDone();
			}
			else
			{
				IxlaRiaLog.Log("=> Successfully fetched IDs of all friends from Facebook");

				// A response with no "data" array fails the command in the else branch below.
				JSONArray friendsData = data["data"].AsArray;

				if(friendsData != null) {
                    friendsFacebookIDs = new HashSet<string>();
                    FBIDToFBNameMap = new Dictionary<string, string>();

					foreach(JSONNode friendData in friendsData.Childs) {

						string fbId = friendData["id"].Value;
						string fbName = friendData["name"].Value;
						
						friendsFacebookIDs.Add(fbId);
						FBIDToFBNameMap.Add(fbId, fbName);

						IxlaRiaLog.Log ("=> FB ID: "+fbId);
                    }

                    // If the nexus is not ready, the persona request is deferred until the next
                    // NimbleNexusReadySignal, once only.
                    if(NimbleNexus.IsReady) {
                        RequestPersonaForFriends();
                    }
                    else {
                        IxlaRiaWrapper.Instance.ixlaRiaInterface.GetSignal<NimbleNexusReadySignal>().AddOnce(RequestPersonaForFriends);
                    } 
                }
                else {
					IxlaRiaLog.LogError("=> Something wrong with the processing of fetched data");
					status = CommandStatus.Fail;
					OnDone();
				}
			}
		}
		
		void FBFriendsPersonasCallback (Dictionary<string, NimbleBridge_NexusPersona> personaMap, NimbleBridge_Error error)
		{
            if (error != null && !error.IsNull())
            {
				IxlaRiaLog.LogError("=> Error fetching personas of friends from FB: "+error.GetReason() + ", Code: "+error.GetCode());
				status = CommandStatus.Fail;
				OnDone();
			}
			else {
				// personaMap is keyed by Facebook ID. For example, fetched friends {a: "Ann", b:
				// "Bo"} and a personaMap holding only a→P1 give {a: "Ann"}, and then {P1: "Ann"}
				// in the static map.
				Dictionary<string, string> personaIDTofbName = new Dictionary<string, string>();

				foreach(var item in personaMap) {
					if(FBIDToFBNameMap.ContainsKey(item.Key)) {
						personaIDTofbName.Add(item.Key, FBIDToFBNameMap[item.Key]);
					}
				}
				List<string> newInGameFriendPersonaIDs = new List<string>();

                // The listener is attached only when a friends database is available.
                FriendsDatabase friendsDatabase = GetFriendsDatabase();
                if(friendsDatabase != null)
                    friendsDatabase.FriendAddedSignal.AddListener(FriendAdded);
                

                // The static map is replaced on every successful run, so it holds only this
                // fetch's matches.
                IxlaRiaUser.StaticPersonaIDToFBNameMap = new Dictionary<string, string>();
                foreach(var item in personaMap) {
					if(personaIDTofbName.ContainsKey(item.Key)) {
						IxlaRiaUser.StaticPersonaIDToFBNameMap.Add (item.Value.personaId, personaIDTofbName[item.Key]);
    					IxlaRiaLog.Log ("FB friends persona ID: "+item.Value.personaId+", Name: "+personaIDTofbName[item.Key]);

        				if(friendsDatabase != null) {
                            // Personas already in the friends map are still passed to Add below,
                            // but only new ones are queued for presence subscription.
                            if(!friendsDatabase.IsKeyPresentInFriendsMap(item.Value.personaId)) {
                                IxlaRiaLog.Log("Adding persona ID: "+item.Value.personaId+" for presence updates");
                                newInGameFriendPersonaIDs.Add(item.Value.personaId);
                            }
                            friendsDatabase.Add(item.Value, false);
        				}
					}
				}

                //Subscribe the new In Game Facebook Friends to Presence Updates.
                if(newInGameFriendPersonaIDs.Count > 0)
                    NimblePresence.SubscribeToUserPresenceUpdates(newInGameFriendPersonaIDs);
                    
                // The listener is attached only while Add runs, so FriendAdded fires for records
                // added during this callback.
                if(friendsDatabase != null)
                    friendsDatabase.FriendAddedSignal.RemoveListener(FriendAdded);
                IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignal<OnFacebookFriendsFetchedSignal>();
                status = CommandStatus.Success;
				OnDone();
			}
		}

        /// <summary>
        /// Forwards each record the database reports as added to FriendPresenceUpdatedSignal
        /// listeners.
        /// </summary>
        void FriendAdded(FriendRecord record) {
           IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<FriendPresenceUpdatedSignal, FriendRecord>(record);
        }

  		#endregion
	}
}
