using System;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;

namespace IxlaRia
{
    /// <summary>
    /// One row of the conflict list, showing either profile stats or a new-profile prompt.
    /// </summary>
    public class IdentityReconciliationEntryView : View
    {
        // MARK: - Inspector Variables
        [SerializeField]
        public GameObject OnSelectedIcon;

        [SerializeField]
        public GameObject NameLabel;

        [SerializeField]
        public GameObject LastPlayedLabel;

        [SerializeField]
        public GameObject CardsCollectedLabel;

        [SerializeField]
        public GameObject NewProfileLabel; 

        [SerializeField]
        public GameObject StartNewGameLabel; 

        [SerializeField]
        public Button AcceptIdentityButton;

        public Signal OnAcceptIdentityButtonPressedSignal;

        public IdentityData IdentityData;

        protected override void Awake()
        {
            base.Awake();
            OnAcceptIdentityButtonPressedSignal = new Signal();
            ViewUtils.BindSignalToButton(AcceptIdentityButton, OnAcceptIdentityButtonPressedSignal);
        }

        public void Setup(IdentityData data)
        {
            // Stores a copy, so the mediator later hands the controller this row's own data and
            // index.
            IdentityData = new IdentityData(data);

            SelectIdentity(false);

            // The card count is compared as text, so the constant's string form must match exactly
            // what the data returns.
            if(string.Equals(data.GetCardsCollected(), GlobalValues.CARDS_COLLECTED_FOR_A_NEW_PROFILE.ToString()))
            {
                NameLabel.SetActive(false);
                LastPlayedLabel.SetActive(false);
                CardsCollectedLabel.SetActive(false);
                NewProfileLabel.SetActive(true);
                StartNewGameLabel.SetActive(true); 
            }
            else
            {
                NameLabel.GetComponent<Text>().text = data.GetDisplayName();

                var lastPlayedLabel = LastPlayedLabel.GetComponent<TextMeshProUGUI>();
                // Appends to the prefab's label text, so calling Setup twice on one instance
                // repeats the value.
                lastPlayedLabel.text += " " + data.GetLastPlayed();

                var cardsCollectedLabel = CardsCollectedLabel.GetComponent<TextMeshProUGUI>();
                cardsCollectedLabel.text += " " + data.GetCardsCollected();

                NewProfileLabel.SetActive(false);
                StartNewGameLabel.SetActive(false); 
            }
        }

        public void SelectIdentity(bool toggle)
        {
            OnSelectedIcon.SetActive(toggle);
        }

        public void SetVisibility(bool visible)
        {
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
            AcceptIdentityButton.onClick.RemoveAllListeners();
            base.OnDestroy();
        }
    }
}
