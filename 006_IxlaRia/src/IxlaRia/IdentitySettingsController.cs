/*
 * Opens the account-settings screen and fills it with two rows, Facebook first and Google Play
 * second, each showing that service's sign-in state. The Facebook row shows name and picture only
 * when signed in, while the Google Play row always receives them. Sign-in and sign-out requests go
 * to the wrapper for Facebook and to signals for Google Play. RefreshIdentitySettingsScreen
 * destroys the current rows and builds them again so that a changed state shows.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

namespace IxlaRia
{
    public class IdentitySettingsController
    {
        // MARK:- Signals

        [Inject]
        public IxlaRiaWrapper
            IxlaRiaWrapper
        { get; set; }

        [Inject]
        public IScreenLoader
            ScreenLoader
        { get; set; }

        [Inject]
        public IxlaRiaUser
            IxlaRiaUser
        { get; set; }

        [Inject]
        public IxlaRiaTelemetryModel
            IxlaRiaTelemetryModel
        { get; set; }

        [Inject]
        public GoogleSignInSignal
        GoogleSignInSignal
        { get; set; }

        [Inject]
        public GoogleSignOutSignal
        GoogleSignOutSignal
        { get; set; }

        // MARK:- Variables

        IdentitySettingsMenuView View;
        IdentitySettingsEntryView[] Entries;
        /// <summary>
        /// The row count. The loop assigns Facebook to slot 0 and Google Play to slot 1, so any
        /// extra slot is loaded but never set up.
        /// </summary>
        int NUMBER_OF_SECONDARY_AUTHENTICATORS = 2;
        public void ShowIdentitySettingsScreen(bool isComingFromReturningPlayerScreen = false)
        {
            // The telemetry feature is set only on a direct open; an entry from the
            // returning-player screen leaves the current feature unchanged.
            if(!isComingFromReturningPlayerScreen)
            {
                IxlaRiaTelemetryModel.CurrentSocialFeature = IxlaRiaTelemetryModel.LastSocialFeatureAccessed.ACCOUNT_SETTINGS;
            }
            View = ScreenLoader.LoadScreenView<IdentitySettingsMenuView>(GlobalValues.IDENTITY_SETTINGS_MENU_PREFAB_PATH);
            AddEntriesForSecondaryAuthenticators();
        }


        public void RefreshIdentitySettingsScreen()
        {
            // Does nothing before the screen has been shown or when no rows were built.
            if (View == null || Entries == null || Entries.Length == 0)
            {
                return;
            }

            foreach(var entry in Entries)
            {
                // The old rows are destroyed through their GameObjects before the rebuild, so the
                // new rows replace them rather than add to them.
                MonoBehaviour.Destroy(entry.gameObject);
            }
            Entries = null;
            AddEntriesForSecondaryAuthenticators();
        }

        void AddEntriesForSecondaryAuthenticators()
        {
            // Also reached when the screen failed to load; Entries then keeps its previous value.
            if (View == null)
            {
                return;
            }
            Entries = new IdentitySettingsEntryView[NUMBER_OF_SECONDARY_AUTHENTICATORS];
            for (int i= 0; i< NUMBER_OF_SECONDARY_AUTHENTICATORS; i++)
            {
                Entries[i] = ScreenLoader.LoadView<IdentitySettingsEntryView>(GlobalValues.IDENTITY_SETTINGS_LIST_ITEM_PREFAB_PATH, View.GetIdentitySettingsListParent());
                // A row that failed to load leaves a null slot, and that slot is skipped.
                if (Entries[i] != null)
                {
                    if(i == 0)
                    {
                        Entries[i].Setup(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.FACEBOOK, NimbleFacebookWrapper.isLoggedIn);

                        if (NimbleFacebookWrapper.isLoggedIn)
                        {
                            Entries[i].PopulatePlayerNameAndImage(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.FACEBOOK, IxlaRiaUser.PlayerFBName, IxlaRiaUser.PlayerFBPicUrl);
                        }
                    }
                    else if(i == 1)
                    {
                        // The signed-in state comes from Unity's Social API, and the name and
                        // picture below are filled in even when not authenticated.
                        Entries[i].Setup(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.GOOGLE_PLAY, Social.localUser.authenticated);
                        string profilePicUrl = string.Empty;
                        profilePicUrl = (Social.Active.localUser as PlayGamesLocalUser).AvatarURL;
                        Entries[i].PopulatePlayerNameAndImage(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.GOOGLE_PLAY, Social.localUser.userName, profilePicUrl);
                    }
                }
            }
        }

        public void LoginFacebook()
        {
            IxlaRiaWrapper.LoginToFacebook();
        }

        public void LogoutFacebook()
        {
            IxlaRiaWrapper.LogoutOfFacebook();
        }

        public void LoginGooglePlay()
        {
            GoogleSignInSignal.Dispatch();
        }

        public void LogoutGooglePlay()
        {
            GoogleSignOutSignal.Dispatch();
        }
    }
}
