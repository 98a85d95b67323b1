/*
 * Subscribes every record currently in the friends database to presence updates, and finishes
 * synchronously. A missing database fails the command without subscribing anything.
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
	/// Nimble command re-subscribe to friends presence
	/// </summary>
	public class NimbleCommand_ReSubscribeToFriendsPresence : NimbleCommand
	{
		public NimbleCommand_ReSubscribeToFriendsPresence () : base()
		{
		}
		
		protected override void StartCommand()
		{
			ReSubscribeToFriendsPresence();
        }

        #region Nimble_Friends

        /// <summary>
        /// Subscribe to Friends Presence
        /// </summary>

        private void ReSubscribeToFriendsPresence()
        { 
            FriendsDatabase friendsDatabase = GetFriendsDatabase();
            
            // Returns early so that OnDone is called only once.
            if(friendsDatabase == null)
            {
                status = CommandStatus.Fail;
                OnDone();
                return;
            }

            List<string> friendPersonaIds = new List<string>();

            // The full record list is used, with no check against earlier subscriptions.
            List<FriendRecord> friends = friendsDatabase.FriendRecords;
            foreach (FriendRecord friend in friends)
            {
                friendPersonaIds.Add(friend.PersonaId);    
            }

            // This is called even when the list is empty, and the command reports Success without
            // waiting for any response.
            NimblePresence.SubscribeToUserPresenceUpdates(friendPersonaIds);

            status = CommandStatus.Success;
            OnDone();           
        }
        #endregion
    }
}
