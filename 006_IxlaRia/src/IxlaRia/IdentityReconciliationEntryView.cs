/*
 * One row in the reconciliation list. It shows a profile's name, or hides the label for a new
 * profile, toggles a selected icon, and raises a signal when its accept button is pressed. The
 * controller calls Setup and SelectIdentity, and the row's mediator listens to the signal.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;

namespace IxlaRia
{
    public class IdentityReconciliationEntryView : View
    {
        // MARK: - Inspector Variables
        [SerializeField]
        public GameObject OnSelectedIcon;

        [SerializeField]
        public GameObject NameLabel;

        [SerializeField]
        public Button AcceptIdentityButton;

        public Signal OnAcceptIdentityButtonPressedSignal;

        /// <summary>
        /// A clone of the data given to Setup. The mediator hands it back to the controller on a
        /// press, and its index decides which row is highlighted.
        /// </summary>
        public IdentityData IdentityData;

        /// <summary>
        /// The framework's settings; the row is set up before it joins the context.
        /// </summary>
        protected IIxlaRiaConfig IxlaRiaConfig
        {
            get { return IxlaRia.IxlaRiaConfig.Instance; }
        }

        protected override void Awake()
        {
            base.Awake();
            // Each row gets its own signal, so presses from different rows stay separate.
            OnAcceptIdentityButtonPressedSignal = new Signal();
            ViewUtils.BindSignalToButton(AcceptIdentityButton, OnAcceptIdentityButtonPressedSignal);
        }

        public void Setup(IdentityData data)
        {
            IdentityData = data.Clone();

            // Every row starts unselected, and the controller then selects the first one.
            SelectIdentity(false);

            if (IsNewProfile(data))
            {
                ShowNewProfile();
            }
            else
            {
                ShowProfile(data);
            }
        }

        protected virtual bool IsNewProfile(IdentityData data)
        {
            // A profile counts as new when its cards-collected string equals the new-profile
            // constant converted to a string.
            return string.Equals(data.GetCardsCollected(), GlobalValues.CARDS_COLLECTED_FOR_A_NEW_PROFILE.ToString());
        }

        protected virtual void ShowNewProfile()
        {
            NameLabel.SetActive(false);
        }

        protected virtual void ShowProfile(IdentityData data)
        {
            NameLabel.GetComponent<Text>().text = data.GetDisplayName();
        }

        public void SelectIdentity(bool toggle)
        {
            OnSelectedIcon.SetActive(toggle);
        }

        public void SetVisibility(bool visible)
        {
            // SetActive is called only when the visible state actually changes.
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
            // Clears every click listener on the button, including the one bound to the signal in
            // Awake.
            AcceptIdentityButton.onClick.RemoveAllListeners();
            base.OnDestroy();
        }
    }
}
