/*
 * A single settings row that can show any of three authenticators; the caller chooses which by
 * passing the type to Setup and PopulatePlayerNameAndImage. Awake creates one StrangeIoC signal
 * per button and binds it to that button, and the row's mediator listens to those signals. Setup
 * shows either the login or the logout container for the chosen type. PopulatePlayerNameAndImage
 * writes the player name and, for a non-empty URL, starts a coroutine that downloads the picture
 * into the matching image. OnDestroy strips the button click listeners.
 */
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using UnityEngine;
using System.Collections;
using System;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class IdentitySettingsEntryView : View
    {
        #region Class Properties
        [SerializeField]
        public GameObject FacebookLoginContainer;
        [SerializeField]
        public GameObject FacebookLogoutContainer;

        [SerializeField]
        public GameObject GooglePlayLoginContainer;
        [SerializeField]
        public GameObject GooglePlayLogoutContainer;

        //EA Identity
        [SerializeField]
        public GameObject EALoginContainer;
        [SerializeField]
        public GameObject EALogoutContainer;

        [SerializeField]
        public Image FacebookPlayerImage;

        [SerializeField]
        public Image GooglePlayPlayerImage;

        [SerializeField]
        public Text FacebookPlayerName;

        [SerializeField]
        public Text GooglePlayPlayerName;

        [SerializeField]
        public Text DrateDorEmailId;

        [SerializeField]
        public Button FacebookLoginButton;

        [SerializeField]
        public Button FacebookLogoutButton;

        [SerializeField]
        public Button GooglePlayLoginButton;

        [SerializeField]
        public Button GooglePlayLogoutButton;

        [SerializeField]
        public Button EALoginButton;

        [SerializeField]
        public Button EALogoutButton;
        /// <summary>
        /// Values match the row indexes the controller assigns: 0, 1 and 2.
        /// </summary>
        public enum SECONDARY_AUTHENTICATOR_TYPE
        {
            FACEBOOK = 0,
            EA_ACCOUNT = 1,
            GOOGLE_PLAY = 2
        };

        //Signals
        public Signal OnLoginFacebookButtonPressedSignal;
        public Signal OnLogoutFacebookButtonPressedSignal;
        public Signal OnLoginGooglePlayButtonPressedSignal;
        public Signal OnLogoutGooglePlayButtonPressedSignal;
        public Signal OnDrateDorLoginButtonPressedSignal;
        public Signal OnDrateDorLogoutButtonPressedSignal;
		#endregion
		#region Class Methods

		protected override void Awake()
        {
            base.Awake();
            // Each signal must exist before it is handed to ViewUtils.BindSignalToButton below.
            OnLoginFacebookButtonPressedSignal = new Signal();
            OnLogoutFacebookButtonPressedSignal = new Signal();
            OnLoginGooglePlayButtonPressedSignal = new Signal();
            OnLogoutGooglePlayButtonPressedSignal = new Signal();
            OnDrateDorLoginButtonPressedSignal = new Signal();
            OnDrateDorLogoutButtonPressedSignal = new Signal();
            ViewUtils.BindSignalToButton(FacebookLoginButton, OnLoginFacebookButtonPressedSignal);
            ViewUtils.BindSignalToButton(FacebookLogoutButton, OnLogoutFacebookButtonPressedSignal);
            ViewUtils.BindSignalToButton(GooglePlayLoginButton, OnLoginGooglePlayButtonPressedSignal);
            ViewUtils.BindSignalToButton(GooglePlayLogoutButton, OnLogoutGooglePlayButtonPressedSignal);
            ViewUtils.BindSignalToButton(EALoginButton, OnDrateDorLoginButtonPressedSignal);
            ViewUtils.BindSignalToButton(EALogoutButton, OnDrateDorLogoutButtonPressedSignal);
        }

        public void Setup(SECONDARY_AUTHENTICATOR_TYPE authenticator , bool isLoggedIn)
        {
            if(authenticator == SECONDARY_AUTHENTICATOR_TYPE.FACEBOOK)
            {
                // Exactly one of the pair is active: signed in shows the logout container, signed
                // out the login one.
                FacebookLoginContainer.SetActive(!isLoggedIn);
                FacebookLogoutContainer.SetActive(isLoggedIn);
            }
            else if(authenticator == SECONDARY_AUTHENTICATOR_TYPE.EA_ACCOUNT)
            {
                EALoginContainer.SetActive(!isLoggedIn);
                EALogoutContainer.SetActive(isLoggedIn);
            }
            else if (authenticator == SECONDARY_AUTHENTICATOR_TYPE.GOOGLE_PLAY)
            {
                GooglePlayLoginContainer.SetActive(!isLoggedIn);
                GooglePlayLogoutContainer.SetActive(isLoggedIn);
            }
        }

        public void PopulatePlayerNameAndImage(SECONDARY_AUTHENTICATOR_TYPE authenticator , string name , string picURL)
        {
            if(authenticator == SECONDARY_AUTHENTICATOR_TYPE.FACEBOOK)
            {
                FacebookPlayerName.text = name;
            }
            else if (authenticator == SECONDARY_AUTHENTICATOR_TYPE.EA_ACCOUNT)
            {
                // A missing email label is tolerated; the name is then simply not shown.
                if (DrateDorEmailId != null)
                {
                    DrateDorEmailId.text = name;
                }
            }
            else if (authenticator == SECONDARY_AUTHENTICATOR_TYPE.GOOGLE_PLAY)
            {
                GooglePlayPlayerName.text = name;
            }
            // The picture depends only on the URL, so an empty URL leaves the current image
            // untouched.
            if(!string.IsNullOrEmpty(picURL))
            {
                StartCoroutine(LoadPlayerPicFromWebOrCache(authenticator, picURL));
            }
        }

        private IEnumerator LoadPlayerPicFromWebOrCache(SECONDARY_AUTHENTICATOR_TYPE authenticator , string url)
        {
            WWW www = new WWW(url);
            // Yielding the WWW request resumes the coroutine once the download has finished.
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                IxlaRiaLog.LogError("=> Error in downloading the player picture: " + www.error);
                yield break;
            }
            // LoadImage resizes the texture to the downloaded image, so the initial 50 by 50 size
            // is replaced.
            Texture2D texture = new Texture2D(50, 50);
            texture.LoadImage(www.bytes);
            try
            {
                // The sprite covers the bottom-left 50 by 50 pixels with a centered pivot; an
                // ArgumentException from Sprite.Create is logged rather than thrown.
                Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, 50f, 50f), new Vector2(0.5f, 0.5f));
                // Only Facebook and Google Play have image slots; for the DrateDor type the sprite
                // is not used.
                if (authenticator == SECONDARY_AUTHENTICATOR_TYPE.FACEBOOK)
                {
                    FacebookPlayerImage.sprite = sprite;
                }
                else if(authenticator == SECONDARY_AUTHENTICATOR_TYPE.GOOGLE_PLAY)
                {
                    GooglePlayPlayerImage.sprite = sprite;
                }
            }
            catch (System.ArgumentException e)
            {
                IxlaRiaLog.LogError("=> Argument exception: " + e.Message);
            }
            
        }
        public void SetVisibility(bool visible)
        {
            // SetActive is called only on a real change; a request matching the current state does
            // nothing.
            if (gameObject.activeSelf && !visible)
            {
                gameObject.SetActive(false);

            }
            else if (!gameObject.activeSelf && visible)
            {
                gameObject.SetActive(true);
            }
        }
        protected override void OnDestroy()
        {
            // Every button's click listeners are removed before the base teardown runs.
            FacebookLoginButton.onClick.RemoveAllListeners();
            FacebookLogoutButton.onClick.RemoveAllListeners();
            GooglePlayLoginButton.onClick.RemoveAllListeners();
            GooglePlayLogoutButton.onClick.RemoveAllListeners();
            EALoginButton.onClick.RemoveAllListeners();
            EALogoutButton.onClick.RemoveAllListeners();
            base.OnDestroy();
        }
#endregion
    }
}
