using System.Collections.Generic;

using Carrot;
using IxlaRia;
using SimpleJSON;
using Debug = UnityEngine.Debug;


namespace NimbleCommands
{
    /// <summary>
    /// Loads the player's Facebook friends and matches them to game personas. New ones are added to
    /// the friends database, subscribed for presence and have their pictures cached. On success,
    /// ends with OnFacebookFriendsFetchedSignal.
    /// </summary>
    public class NimbleCommand_Facebook_RequestFriendsInfo : NimbleCommand
    {
        /// <summary>
        /// Every Facebook friend ID from the last response, whether or not it has a persona.
        /// </summary>
        private HashSet<string> friendsFacebookIDs;

        // Dictionary of firend facebook ID to facebook info (name and picurelink)
        private Dictionary<string, IxlaRiaFriend> FBIDToFBInfoMap;

        protected override void StartCommand()
        {
            RequestFriendsInfo();
        }

        public void RequestFriendsInfo()
        {
            // Needs the login command to have succeeded first. Otherwise this fails without
            // sending a request.
            if (NimbleFacebookWrapper.isLoggedIn)
            {
                IxlaRiaLog.Log("=> Attempting to fetch IDs of FB friends. The user is logged in.");
                // Asks only for id, name and picture, which is all the callback reads.
                Dictionary<string, string> parameters = new Dictionary<string, string>{
					{ "fields", "id,name,picture" }
				};
                NimbleFacebook.RequestFriendsInfo(parameters, FBFriendsIDsCallback);
            }
            else
            {
                IxlaRiaLog.LogError("=> Need to log into FB first to be able to fetch friends data");

                status = CommandStatus.Fail;
                OnDone();
            }
        }

        public void RequestPersonaForFriends()
        {
            NimbleNexus.RequestPersonaForFriends(IxlaRiaConfig.Get(GeneralConfigKey.NimbleAuthenticatorFacebook), friendsFacebookIDs, FBFriendsPersonasCallback);
        }

        /// <summary>
        /// Used by RequestFriendsInfo
        /// Fetches lister of friend ids, names and urls to their profile pictures
        /// </summary>
        /// <param name="data">Data.</param>
        /// <param name="error">Error.</param>
        private void FBFriendsIDsCallback(SimpleJSON.JSONNode data, NimbleBridge_Error error)
        {
            if (error != null && error.IsNull() == false)
            {
                IxlaRiaLog.LogError("=> Error fetching IDs from Facebook");
                status = CommandStatus.Fail;
                OnDone();
            }
            else
            {
                // With SimpleJSON, AsArray gives null when "data" is missing or not an array, and
                // that is treated as a failure.
                JSONArray friendsList = data["data"].AsArray;

                if (friendsList != null)
                {
                    // The summary total is only logged, as the denominator of the count below.
                    JSONNode totalFriends = data["summary"]["total_count"];

                    friendsFacebookIDs = new HashSet<string>();
                    FBIDToFBInfoMap = new Dictionary<string, IxlaRiaFriend>();


                    foreach (JSONNode friend in friendsList.Childs)
                    {
                        string friendFacebookId = friend["id"].Value;
                        string friendName = friend["name"].Value;
                        string profilePictureLink = friend["picture"]["data"]["url"].Value;

                        // A friend ID repeated within one response makes Dictionary.Add throw.
                        friendsFacebookIDs.Add(friendFacebookId);
                        // The persona ID starts empty and is filled in once the persona lookup
                        // matches this Facebook ID.
                        FBIDToFBInfoMap.Add(friendFacebookId, new IxlaRiaFriend(string.Empty, friendName, profilePictureLink));
                        IxlaRiaLog.Log("=> Friend FB ID: " + friendFacebookId + ", Name: " + friendName + ", URL: " + profilePictureLink);

                        // Adding FB Friends doesn't necessarily mean they're personas.  When the call to RequestPersonaForFriends returns, 
                        //             only personas are returned and added to the FB friend list.  The friendsFacebookIDs is a list of all FB friends,
                        //             some of which aren't personas on the Nimble Server.  When the persona is found (or not), Facebook friends are done
                        //             loading, which it is not.  The quickfix is to determine, before anything executes RequestPersonaForFriends, if the
                        //             Nexus Service is loaded or not (which it should be) and request the personas as normal.  If it is not,
                        //             trigger the signal that the Nimble Nexus Service is loaded before executing any requests to get personas.
                        //             When Nimble Nexus loads, it can resume the process appropriately.
                        if (NimbleNexus.IsReady)
                        {
                            RequestPersonaForFriends();
                        }
                        else
                        {
                            IxlaRiaWrapper.Instance.ixlaRiaInterface.GetSignal<NimbleNexusReadySignal>().AddOnce(RequestPersonaForFriends);
                        }
                    }
                    // Counts the distinct Facebook IDs in this response, not only those with
                    // personas.
                    int fbFriendsCount = friendsFacebookIDs.Count;
                    IxlaRiaLog.Log("=> Successfully fetched IDs of all friends from Facebook. fb playing friends / total friends : (" + fbFriendsCount + "/ " + (string)totalFriends + ")");

                }
                else
                {
                    IxlaRiaLog.LogError("=> Something wrong with the processing of fetched data");
                    status = CommandStatus.Fail;
                    OnDone();
                }
            }
        }

        // will fetch autogenerated persona ids
        private void FBFriendsPersonasCallback(Dictionary<string, NimbleBridge_NexusPersona> personaMap, NimbleBridge_Error error)
        {
            // personaMap is keyed by Facebook ID, which is what allows the lookups into
            // FBIDToFBInfoMap.
            if (error != null && error.IsNull() == false)
            {
                IxlaRiaLog.LogError("=> Error fetching personas of friends from FB: " + error.GetReason() + ", Code: " + error.GetCode());
                status = CommandStatus.Fail;
                OnDone();
            }
            else
            {
                IxlaRiaLog.Log("=> Successfully fetched peronna of friends from FB");

                // FB ID Fetching
                Dictionary<string, string> FBIDToFBNameMap = new Dictionary<string, string>();

                // The first pass keeps only personas whose Facebook ID came from the friend list
                // and pairs each with its Facebook name.
                foreach (KeyValuePair<string, NimbleBridge_NexusPersona> entry in personaMap)
                {
                    if (FBIDToFBInfoMap.ContainsKey(entry.Key))
                    {
                        FBIDToFBNameMap.Add(entry.Key, FBIDToFBInfoMap[entry.Key].name);
                    }
                }
                // Presence subscription list
                List<string> personaIDsToSubscribe = new List<string>();

                // Get friends database
                FriendsDatabase friendDatabase = IxlaRiaWrapper.Instance.GetFriendsDatabase();

                // While attached, every friend the database adds raises
                // FriendPresenceUpdatedSignal. It is removed after the loop, so additions made
                // elsewhere do not raise it.
                friendDatabase.FriendAddedSignal.AddListener(FriendAdded);

                // Replaced rather than merged on every fetch. A persona ID repeated across entries
                // would make Add throw.
                IxlaRiaUser.StaticPersonaIDToFBNameMap = new Dictionary<string, string>();

                // PersonaID fetching
                foreach (KeyValuePair<string, NimbleBridge_NexusPersona> entry in personaMap)
                {
                    if (FBIDToFBNameMap.ContainsKey(entry.Key))
                    {
                        IxlaRiaUser.StaticPersonaIDToFBNameMap.Add(entry.Value.personaId, FBIDToFBNameMap[entry.Key]);
                        IxlaRiaLog.Log("FB friends persona ID: " + entry.Value.personaId + ", Name: " + FBIDToFBNameMap[entry.Key]);

                        IxlaRiaLog.Log("=> Friend FB ID : " + entry.Value.personaId + ", Name: " + FBIDToFBNameMap[entry.Key]);

                        if (friendDatabase != null)
                        {

                            // Only friends not yet in the database are subscribed for presence,
                            // appended to IxlaRiaFriends.friends and have their picture cached.
                            // Known friends are only passed to Add again.
                            if (friendDatabase.IsKeyPresentInFriendsMap(entry.Value.personaId) == false)
                            {
                                IxlaRiaLog.Log("Adding persona ID: " + entry.Value.personaId + " for presence updates");
                                IxlaRiaLog.Log("=> Friend FB ID: " + entry.Value.personaId + " for presence updates");
                                personaIDsToSubscribe.Add(entry.Value.personaId);

                                if (IxlaRiaFriends.friends == null)
                                    IxlaRiaFriends.friends = new List<IxlaRiaFriend>();

                                // The persona ID is written into the shared IxlaRiaFriend before
                                // that object is listed and handed to the picture download.
                                FBIDToFBInfoMap[entry.Key].personaID = entry.Value.personaId;
                                IxlaRiaFriends.friends.Add(FBIDToFBInfoMap[entry.Key]);

                                IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValues<DownloadAndCacheFBPicDataSignal, string, IxlaRiaFriend>(entry.Value.personaId, FBIDToFBInfoMap[entry.Key]);
                            }

                            friendDatabase.Add(entry.Value, false);
                        }
                    }
                }

                // Presence is subscribed in a single batch, and the call is skipped when no new
                // personas were found.
                if (personaIDsToSubscribe.Count > 0)
                {
                    NimblePresence.SubscribeToUserPresenceUpdates(personaIDsToSubscribe);
                }


                friendDatabase.FriendAddedSignal.RemoveListener(FriendAdded);

                // Raised only after the database has been updated and the listener removed.
                IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignal<OnFacebookFriendsFetchedSignal>();

                status = CommandStatus.Success;
                OnDone();
            }
        }

        void FriendAdded(FriendRecord record)
        {
            IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<FriendPresenceUpdatedSignal, FriendRecord>(record);

        }

    }
}
