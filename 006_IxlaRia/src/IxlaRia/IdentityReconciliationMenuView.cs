/*
 * The list screen that holds the reconciliation rows and a load button whose press is raised as a
 * signal for its mediator.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
    public class IdentityReconciliationMenuView : ScreenView
    {
        public Signal OnLoadProfileButtonPressedSignal;

        // MARK: - Inspector Variables
        [SerializeField]
        public GameObject IdentitiesListContainer;

        [SerializeField]
        public Button LoadProfileButton;

        protected override void Awake()
        {
            base.Awake();
            OnLoadProfileButtonPressedSignal = new Signal();
            ViewUtils.BindSignalToButton(LoadProfileButton, OnLoadProfileButtonPressedSignal);
        }

        protected override void OnDestroy()
        {
            LoadProfileButton.onClick.RemoveAllListeners();
            base.OnDestroy();
        }

        /// <summary>
        /// The container the controller places each row under.
        /// </summary>
        public GameObject GetIdentityReconciliationListParent()
        {
            return IdentitiesListContainer;
        }
        /// <summary>
        /// Answers false, so this screen opts out of being force-closed.
        /// </summary>
        public override bool CanForceClose()
        {
            return false;
        }
    }
}
