using System;
using System.Collections.Generic;

namespace BravoNor.Social
{
	/// <summary>
	/// The game's access to the social layer (HeroesSocialService).
	/// </summary>
	public interface SocialService
	{
		/// <summary>
		/// Creates the social layer; the first callback runs once Nimble is logged in, the second
		/// when its login failed with no identity yet.
		/// </summary>
		void Start(Action onNimbleInitializeInvoked, Action onNimbleInitializeFailedWithoutIdentity);

		void AddFriendRecordFilters();

		void NotifyAboutIdentityReconciliationHistory();

		void NotifyAboutFriendsInformationCache();

		void InitiateSocialComponents();

		bool IsKillSwitched();

		List<string> GetConflictedPersonaIDs();

		void GoogleUnlockAchievement(string achievementId);

		void GoogleShowAchievementsMenu();

		void SetFriendsListVisibility(IxlaRia.SocialViewLayerAction action);

		/// <summary>
		/// Broadcasts the player's presence (a status id) to friends.
		/// </summary>
		void SetPresenceStatus(string status);

		/// <summary>
		/// True when the social layer took the back press (an open social view with a back-button
		/// handler).
		/// </summary>
		bool HandleAndroidBackButton();

		/// <summary>
		/// Opens the social framework's Carrot cheat menu.
		/// </summary>
		void CheatShowMenu();
	}
}
