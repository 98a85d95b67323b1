/*
 * Resolves a conflict between several player profiles for one identity. The persona IDs of the
 * conflicting profiles go out to the game through a start signal. The game's reply replaces
 * IdentityData with clones, and display names are then requested for those IDs. That callback
 * renames placeholder names, turns the last-played epoch text into a localized date and refreshes
 * the entry views. InitiateView either picks a profile automatically, taking the remote one when
 * every profile shows zero cards collected, or loads the menu, which builds one entry per profile
 * and preselects the first.
 */
using System;
using strange.extensions.signal.impl;
using System.Collections.Generic;

namespace IxlaRia
{
	public class GameIdentityReconciliationController : IdentityReconciliationController
	{
        #region Class Properties

        [Inject]
		public OnCompleteFetchDataForIdentityReconciliationSignal OnCompleteFetchDataForIdentityReconciliationSignal
		{
			private get;
			set;
		}
		[Inject]
		public ILocalizer Localizer
		{
			private get;
			set;
		}
        #endregion
        #region Class Methods
        protected override void GatherIdentityDataForConflictingIDs()
		{
			// The request carries the IDs in IdentityData order; the game's answer comes back
			// through OnIdentityDataPopulated, registered below.
			List<string> personaIds = new List<string>();
			for( int i = 0; i < IdentityData.Count ; i++ )
			{
				personaIds.Add(IdentityData[i].personaID);
			}
			// Listening first, since the game may answer at once.
			OnCompleteFetchDataForIdentityReconciliationSignal.AddOnce( OnIdentityDataPopulated );
			IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<StartFetchDataForIdentityReconciliationSignal , List<string>>( personaIds );
		}
		protected override IdentityData CreateIdentityData(int index , string personaId)
		{
			return new GameIdentityData( index , personaId );
		}
		protected override void InitiateView()
		{
			// The menu loads only when no profile was chosen automatically, so an automatic choice
			// never shows the screen.
			bool autoOptionSelected = CheckAndAutoSelectProfileOnCertainConditions();
			if( !autoOptionSelected )
			{
				ShowIdentityReconciliationScreen();
			}
		}
		protected override bool CheckAndAutoSelectProfileOnCertainConditions()
		{
			// The base rules are tried first; the zero-cards rule applies only when they pick
			// nothing.
			var autoOptionSelected = base.CheckAndAutoSelectProfileOnCertainConditions();
			if( !autoOptionSelected && CheckIfNeedToAutoSelectRemoteProfile() )
			{
				// CheckIfNeedToAutoSelectRemoteProfile has already called
				// FindAndSelectRemoteIdentity by the time this runs, so the remote profile is
				// selected before it is used.
				UseRemoteProfile();
				autoOptionSelected = true;
			}
			return autoOptionSelected;
		}
		private bool CheckIfNeedToAutoSelectRemoteProfile()
		{
			var zeroPlayerCount = 0;
			for( var index = 0; index < IdentityData.Count; index++ )
			{
				// Every element must be a GameIdentityData, or this cast throws
				// InvalidCastException.
				GameIdentityData data = (GameIdentityData)IdentityData[index];
				// cardsCollected is compared as text, so "0" counts but "00" or " 0" does not.
				if( string.Equals( data.cardsCollected , "0" ) )
				{
					zeroPlayerCount++;
				}
			}
			//Auto selecting the remote profile 
			if( zeroPlayerCount == IdentityData.Count )
			{
				// Example: three profiles all at "0" give 3 == 3 and select the remote profile.
				// With an empty list both counts are 0, so this branch is taken too.
				FindAndSelectRemoteIdentity();
				return true;
			}
			return false;
		}
		protected override void ShowIdentityReconciliationScreen()
		{
			// View is stored before entries are added because AddEntriesForConflictingIds returns
			// early while View is null.
			View = ScreenLoader.LoadScreenView<GameIdentityReconciliationMenuView>(PrefabPathConfigKey.IdentityReconciliationMenu);
			// Announces the loaded view's GameObject as visible on the identity-conflict layer.
			SocialViewStatusEventSignal.Dispatch( new SocialViewStatusParams( View.gameObject , SocialViewLayer.IdentityConflictResolver , SocialViewAction.Visible ) );
			AddEntriesForConflictingIds();
		}
		protected override void AddEntriesForConflictingIds()
		{
			if (View == null)
			{
				return;
			}
			// This sends the click type once per list build; the confirmation screen sends the
			// submit type instead.
			SendIxlaRiaTelemetrySignal.Dispatch(GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_START , new Dictionary<string, string>() {
                    { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_ENTRY_SOURCE , IxlaRiaTelemetryModel.IdentityReconciliationSource },
					{ GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_TYPE , GlobalTelemetryValues.TELEMETRY_TYPE_FOR_CLICK }
			});
			Entries = new List<IdentityReconciliationEntryView>(IdentityData.Count);
			for (int i = 0; i < IdentityData.Count; i++)
			{
				// A failed load still adds a null slot, so Entries[i] keeps lining up with
				// IdentityData[i]; only non-null entries are set up.
				Entries.Add(ScreenLoader.LoadView<GameIdentityReconciliationEntryView>(PrefabPathConfigKey.IdentityReconciliationListItem, View.GetIdentityReconciliationListParent()));
				if (Entries[i] != null)
				{
					Entries[i].Setup(IdentityData[i]);
				}
			}

			SelectDefaultEntry();
		}

		private void SelectDefaultEntry()
		{
			// Both lists must be non-empty. The first entry is marked selected, and
			// SelectedIdentity takes the first profile's Clone() rather than the list element.
			if (Entries.Count > 0 && IdentityData.Count > 0)
			{
				Entries[0].SelectIdentity(true);
				SelectedIdentity = IdentityData[0].Clone();
			}
		}

		private void OnIdentityDataPopulated( IdentityData[] data )
		{
			// The list is replaced, not merged, so earlier profiles are dropped; the received
			// array must not be null, since its Length is read.
			IdentityData = new List<IdentityData>( data.Length );
			for( int i = 0 ; i < data.Length ; i++ )
			{
				IdentityData.Add( data[i].Clone() );
			}
			// Names are fetched only after the list is rebuilt, because the callback indexes the
			// new IdentityData.
			GatherDisplayNamesForProfiles();
		}

		private void GatherDisplayNamesForProfiles()
		{
            // The set drops repeated persona IDs, so two profiles sharing an ID yield one lookup
            // key.
            HashSet<string> personaIdSet = new HashSet<string>();
            for (int i = 0; i < IdentityData.Count; i++)
            {
                personaIdSet.Add(IdentityData[i].personaID);
            }
            IxlaRiaWrapper.Instance.RequestPersonaForPersonaIds(personaIdSet, OnPersonasReceived);
        }

        public void OnPersonasReceived(Dictionary<string, NimbleBridge_NexusPersona> personaMap, NimbleBridge_Error error)
        {
            // A non-null error object whose IsNull() is true counts as success.
            if (error != null && !error.IsNull())
            {
                IxlaRiaLog.LogError("=> Unable to fetch display names from Nimble: " + error.GetReason());
            }
            else
            {
                for (int i = 0; i < IdentityData.Count; i++)
                {
                    // A profile whose ID is missing from the map keeps its current displayName.
                    if (personaMap.ContainsKey(IdentityData[i].personaID))
                    {
                        // The profile number is one-based: the first profile (i = 0) is numbered
                        // 1.
                        var displayName = DoSanityCheckOnName(personaMap[IdentityData[i].personaID].displayName, (i + 1));
                        IdentityData[i].displayName = displayName;
                    }
                }
            }
            // These two steps run whether or not the lookup failed, so dates are converted and
            // entries refreshed either way.
            ConvertLastPlayedTimeFromEpochToDateTime();
            UpdateEntries();
        }

        private void UpdateEntries()
		{
			// Bounded by both counts, so profiles beyond Entries.Count get no view. Setup runs
			// here a second time on entries first set up in AddEntriesForConflictingIds.
			for( int i = 0; i < Entries.Count && i < IdentityData.Count ; i++ )
			{
				if( Entries[i] != null )
				{
					Entries[i].Setup( IdentityData[i]);
				}
			}
			SelectDefaultEntry();
		}
		private void ConvertLastPlayedTimeFromEpochToDateTime()
		{
			// lastPlayed is overwritten with the formatted date, so this must run once per fetched
			// list: a second pass would fail to parse that text and flag every profile corrupt.
			for (int i = 0 ; i < IdentityData.Count ; i++)
			{
				GameIdentityData gameIdentityData = (GameIdentityData) IdentityData[i];
				long unixTimestamp = GetTimeStamp( gameIdentityData.lastPlayed );
				var isCorruptedData = CheckForCorruptedData(gameIdentityData.lastPlayed);
				if ( isCorruptedData )
				{
					// A corrupt value is flagged but still converted below, using a timestamp of
					// 0.
					IdentityData[i].isDataCorrupt = true;
				}
				DateTime convertedLastPlayedDate = TimeHelper.GetUtcNowFromUnixTimestamp(unixTimestamp);
				String localizedDateTimeString = Localizer.GetLocalizedDate(convertedLastPlayedDate, "D");
				gameIdentityData.lastPlayed = localizedDateTimeString;
			}
		}
		private long GetTimeStamp(string time)
		{
			long unixTimestamp = 0;
			// TryParse leaves 0 on failure, so null, empty or non-numeric text all give 0;
			// "1500000000" gives 1500000000.
			long.TryParse( time , out unixTimestamp);
			return unixTimestamp;
		}
		private bool CheckForCorruptedData(string lastPlayed)
		{
			// Zero is also the failure value, so a parsed timestamp of 0 counts as corrupt as
			// well.
			if (string.IsNullOrEmpty(lastPlayed) || GetTimeStamp(lastPlayed) == 0)
			{
				return true;
			}
			return false;
		}
		private string DoSanityCheckOnName( string name , int profileNumber )
		{
			// A name whose length equals the configured default length is replaced with a numbered
			// profile label.
			if( name.Length == IxlaRiaConfig.GetInt(GeneralConfigKey.NimbleDisplayNameDefaultLength) )
			{
				string playerString = Localizer.HasLocalization(LocalizationConfigKey.IdentityReconcilliationProfile)
					? Localizer.GetLocalizedString(LocalizationConfigKey.IdentityReconcilliationProfile)
					: "Profile";
				// Example: with no localization for the key and profileNumber 2, the result is
				// "Profile 2".
				var nameBuilder = new System.Text.StringBuilder(playerString).Append(" ").Append(profileNumber.ToString());
				return nameBuilder.ToString();
			}
			return name;			
		}
		protected override void ShowIdentityReconciliationConfirmationScreen()
		{
			ConfirmationView = ScreenLoader.LoadScreenView<GameIdentityReconciliationConfirmationMenuView>(PrefabPathConfigKey.IdentityReconciliationConfirmationMenu);
			// If the confirmation view fails to load, the menu is closed and no submit telemetry
			// is sent.
			if (ConfirmationView == null)
			{
				View.Close();
				return;
			}

			SendIxlaRiaTelemetrySignal.Dispatch(GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_START , new Dictionary<string, string>() {
                    { GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_ENTRY_SOURCE , IxlaRiaTelemetryModel.IdentityReconciliationSource },
					{ GlobalTelemetryValues.TELEMETRY_UIBEHAVIOR_TYPE , GlobalTelemetryValues.TELEMETRY_TYPE_FOR_SUBMIT }
			});
			// Shows whatever SelectedIdentity holds, which starts as the first profile set by
			// SelectDefaultEntry.
			ConfirmationView.Setup( SelectedIdentity );
		}
		#endregion
	}
}
