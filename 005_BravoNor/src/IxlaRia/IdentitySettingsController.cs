/*
 * Builds and refreshes the identity settings screen, which lists three secondary sign-in options:
 * Facebook, the DrateDor account and Google Play. ShowIdentitySettingsScreen loads the menu and
 * fills its list. RefreshIdentitySettingsScreen destroys the current rows and builds them again
 * from the present login state; it does nothing until a first build has made rows. A row's
 * position fixes its authenticator, and its login or logout controls follow whether that service
 * is signed in. The login and logout methods, called from the row mediators, reach Facebook
 * through the wrapper and the other two by dispatching signals.
 */
using UnityEngine.UI;
using TMPro;
using strange.extensions.command.impl;
using UnityEngine;
using GooglePlayGames;

namespace IxlaRia
{
    public class IdentitySettingsController
    {
        /// <summary>
        /// Sets the row count; the index branches below configure rows 0, 1 and 2 only.
        /// </summary>
        private int NUMBER_OF_SECONDARY_AUTHENTICATORS = 3;
        private IdentitySettingsMenuView View;
        private IdentitySettingsEntryView[] Entries;

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper
        {
            get;
            set;
        }

        [Inject]
        public IScreenLoader ScreenLoader
        {
            get;
            set;
        }

        [Inject]
        public IxlaRiaUser IxlaRiaUser
        {
            get;
            set;
        }

        [Inject]
        public IxlaRiaTelemetryModel IxlaRiaTelemetryModel
        {
            get;
            set;
        }

        [Inject]
        public GoogleSignInSignal GoogleSignInSignal
        {
            get;
            set;
        }
        [Inject]
        public GoogleSignOutSignal GoogleSignOutSignal
        {
            get;
            set;
        }
        [Inject]
        public InitiateDrateDorLoginFlowSignal InitiateDrateDorLoginFlowSignal
        {
            get;
            set;
        }
        [Inject]
        public LogoutOfDrateDorSignal LogoutOfDrateDorSignal
        {
            get;
            set;
        }
        public void ShowIdentitySettingsScreen()
        {
            View = ScreenLoader.LoadScreenView<IdentitySettingsMenuView>(PrefabPathConfigKey.IdentitySettingsMenu);
            AddEntriesForSecondaryAuthenticators();
        }

        public void RefreshIdentitySettingsScreen()
        {
            // Nothing to rebuild before ShowIdentitySettingsScreen has loaded the view and created
            // rows.
            if (View == null || Entries == null || Entries.Length == 0)
            {
                return;
            }
            foreach (var identitySettingsEntry in Entries)
            {
                // Old rows are destroyed before new ones are added under the same list parent.
                GameObject.Destroy(identitySettingsEntry.gameObject);
            }
            Entries = null;
            AddEntriesForSecondaryAuthenticators();
        }

        private void AddEntriesForSecondaryAuthenticators()
        {
            if (View == null)
            {
                return;
            }
            // A fresh array on every build, so Entries holds only the latest rows; a row that
            // fails to load stays null and is not set up.
            Entries = new IdentitySettingsEntryView[NUMBER_OF_SECONDARY_AUTHENTICATORS];
            for (int authenticatorIndex = 0; authenticatorIndex < NUMBER_OF_SECONDARY_AUTHENTICATORS; authenticatorIndex++)
            {
                Entries[authenticatorIndex] = ScreenLoader.LoadView<IdentitySettingsEntryView>(PrefabPathConfigKey.IdentitySettingsListItem, View.GetIdentitySettingsListParent());
                if (Entries[authenticatorIndex] != null)
                {
                    if (authenticatorIndex == 0) //FB 
                    {
                        Entries[authenticatorIndex].Setup(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.FACEBOOK , NimbleFacebookWrapper.isLoggedIn);
                        if (NimbleFacebookWrapper.isLoggedIn)
                        {
                            Entries[authenticatorIndex].PopulatePlayerNameAndImage(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.FACEBOOK, IxlaRiaUser.PlayerFBName, IxlaRiaUser.PlayerFBPicUrl);
                        }
                    }
                    else if (authenticatorIndex == 1) //EA Account
                    {
                        Entries[authenticatorIndex].Setup(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.EA_ACCOUNT , IxlaRiaWrapper.IsDrateDorLoggedIn());
                        if (IxlaRiaWrapper.IsDrateDorLoggedIn())
                        {
                            // The empty picture URL makes PopulatePlayerNameAndImage skip the
                            // download, so this row shows only the email text.
                            Entries[authenticatorIndex].PopulatePlayerNameAndImage(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.EA_ACCOUNT, IxlaRiaUser.PlayerEAEmailId, string.Empty);
                        }
                    }
                    else if (authenticatorIndex == 2) //Google Play
                    {
                        Entries[authenticatorIndex].Setup(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.GOOGLE_PLAY, Social.localUser.authenticated);
                        string picURl = string.Empty;
                        picURl = (Social.Active.localUser as PlayGamesLocalUser).AvatarURL;
                        // Unlike the other two rows, name and avatar are filled whether or not the
                        // local user is authenticated.
                        Entries[authenticatorIndex].PopulatePlayerNameAndImage(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.GOOGLE_PLAY, Social.localUser.userName, picURl);
                    }
                }
            }
        }

        public void LoginFacebook()
        {
            // Facebook goes through the wrapper directly; Google Play and DrateDor are left to
            // whatever listens to their signals.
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
        public void LoginToDrateDor()
        {
            InitiateDrateDorLoginFlowSignal.Dispatch();
        }

        public void LogoutOfDrateDor()
        {
            LogoutOfDrateDorSignal.Dispatch();
        }
    }
}
