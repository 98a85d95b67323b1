/*
 * Screen view for the identity settings menu; its one addition is the list container under which
 * the controller loads each settings row.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;


namespace IxlaRia
{
    public class IdentitySettingsMenuView : ScreenView
    {
        #region Class Properties

        [SerializeField] public GameObject IdentitiesListContainer;
        #endregion
        #region Class Methods
        protected override void Awake()
        {
            base.Awake();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public GameObject GetIdentitySettingsListParent()
        {
            return IdentitiesListContainer;
        }
        #endregion
    }
}
