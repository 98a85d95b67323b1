/*
 * Defines the account-created screen. Awake binds ClaimGiftButton to
 * OnClaimGiftButtonClickedSignal, which the matching mediator listens to, and six text GameObjects
 * are exposed for the screen's layout.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
    public class DrateDorSuccessfullyCreatedView : ScreenView, IDrateDorSuccessfullyCreated
    {
        public readonly Signal OnClaimGiftButtonClickedSignal = new Signal();
        
        [SerializeField] 
        public Button ClaimGiftButton;

        /// <summary>
        /// These fields are public, so Unity serializes them and they can be assigned in the
        /// Inspector without SerializeField.
        /// </summary>
        public GameObject AccountCreateTitleTextObj;
        public GameObject ThankYouTitleTextObj;
        public GameObject EmailTextObj;
        public GameObject LookingUpGameProgressTextObj;
        public GameObject SearchingProfileTextObj;
        public GameObject GiftTextObj;

        protected override void Awake()
        {
            base.Awake();
            ViewUtils.BindSignalToButton(ClaimGiftButton, OnClaimGiftButtonClickedSignal);
        }

        public void InitializeView()
        {
        }

        public void SetToAccountCreatedMode()
        {
        }

        public void SetToClaimGiftMode()
        {
        }
    }
}
