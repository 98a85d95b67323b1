/*
 * Fetches one page of friends with display names and loads it into the friends database. Database
 * signals are turned into presence and removal signals while the update runs. Every returned user
 * whose ID is found in the friends map is then subscribed to presence updates. Finally the cheat
 * display is refreshed and OnAnonymousFriendsFetchedSignal is dispatched. If there is no database,
 * the fetch still succeeds, but nothing is stored or subscribed.
 */
using Carrot;
using IxlaRia;
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;
using SimpleJSON;

namespace NimbleCommands
{	
	/// <summary>
	/// Nimble command update friends database
	/// </summary>
	public class NimbleCommand_FetchFriendsAndSubscribeToPresence : NimbleCommand
	{
		public NimbleCommand_FetchFriendsAndSubscribeToPresence () : base()
		{
		}
		
		protected override void StartCommand()
		{
			// A single page is requested, starting at index 0. The callback never asks for more.
			FetchFriendsList(0, GlobalValues.MaxFriendsAllowed);
		}

        #region Nimble_Friends

		/// <summary>
		/// Fetch the Friends List
		/// </summary>
		public void FetchFriendsList(int startIndex, int count)
		{		
			NimbleFriends.FetchFriendListWithDisplayNames(startIndex, count, FetchFriendsCallback);
		}

		void FetchFriendsCallback (int startIndex, int count, int totalCount, NimbleBridge_FriendsUser[] users, NimbleBridge_Error response)
		{
			if(NimbleErrorUtilities.IsSuccess(response))
			{
				IxlaRiaLog.LogError("FetchFriendList returned " + users.Length + " friends.");

				// This is the size of the returned page, not the totalCount the service reports.
				IxlaRiaUser.StaticInGameFriendsCount = users.Length;

                FriendsDatabase friendsDatabase = GetFriendsDatabase();
                if(friendsDatabase != null)
                {
                    // The listeners cover only UpdateRecords, so they see the additions and
                    // removals caused by this update.
                    friendsDatabase.FriendAddedSignal.AddListener(FriendAdded); 
                    friendsDatabase.FriendRemovedSignal.AddListener(FriendRemoved); 
    				friendsDatabase.UpdateRecords(users);
                }

                //List of New friends
                List<string> newInGameFriendPersonaIDs = new List<string>();

                //Only those who are present in FriendsMap
                for(int i = 0; i < users.Length ; i++) {
                    // friendsDatabase is checked for null here, as the lines above
                    // allow it to be null.
                    if(friendsDatabase != null && friendsDatabase.IsKeyPresentInFriendsMap(users[i].UserId)) {
                        // After UpdateRecords, every returned user is in the map, so this collects
                        // the IDs that were kept.
                        newInGameFriendPersonaIDs.Add(users[i].UserId);
                    }
                }

                // Runs only in debug builds where a cheat manager exists. It clears the "Friends
                // Status" entries before Cheat_UpdateFriendsDisplay runs below.
                if (UnityEngine.Debug.isDebugBuild && SingletonMonoBehaviour<CarrotCheatManager>.Exists)
                {
                    SingletonMonoBehaviour<CarrotCheatManager>.Instance.RemoveAll("Friends Status");
                }				

                if(friendsDatabase != null) {
                    friendsDatabase.FriendAddedSignal.RemoveListener(FriendAdded);
                    friendsDatabase.FriendRemovedSignal.RemoveListener(FriendRemoved);    
                }
                
                //Subscribe only to New Players
                if(newInGameFriendPersonaIDs.Count > 0)
                    NimblePresence.SubscribeToUserPresenceUpdates(newInGameFriendPersonaIDs);
                    
				IxlaRiaWrapper.Instance.Cheat_UpdateFriendsDisplay();
                IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignal<OnAnonymousFriendsFetchedSignal>();
				status = CommandStatus.Success;
				OnDone();
			}
			else
			{
				IxlaRiaLog.LogError("FetchFriendList failed due to " + NimbleErrorUtilities.ConvertToString(response));
				status = CommandStatus.Fail;
				OnDone();
			}
		}

        void FriendAdded(FriendRecord record) {
           IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<FriendPresenceUpdatedSignal, FriendRecord>(record);
        }

        void FriendRemoved(FriendRecord record) {
            // A removed friend is unsubscribed from presence before FriendRemoveSignal is
            // dispatched.
            NimblePresence.UnsubscribeToUserPresenceUpdates(new List<string> { record.PersonaId });
            IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<FriendRemoveSignal, FriendRecord>(record);
        }
      #endregion
    }
}
