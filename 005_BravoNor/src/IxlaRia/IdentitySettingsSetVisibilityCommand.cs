/*
 * Runs whenever IdentitySettingsSetVisibilitySignal is dispatched, with the signal's
 * SocialViewVisibilityParams injected as Params. Only Show is acted on: it records the social
 * feature for telemetry and opens the settings screen. Hide and Toggle just log an error, and any
 * other action does nothing.
 */
using System;
using UnityEngine.UI;
using TMPro;
using strange.extensions.command.impl;
using UnityEngine;
using GooglePlayGames;


namespace IxlaRia
{
    public class IdentitySettingsSetVisibilityCommand : Command
    {

        #region Class Properties
        [Inject]
        public IdentitySettingsController SettingsController
        {
            private get;
            set;
        }
        [Inject]
        public IxlaRiaTelemetryModel IxlaRiaTelemetryModel
        {
            private get;
            set;
        }
        [Inject]
        public SocialViewVisibilityParams Params
        {
            private get;
            set;
        }
        #endregion

        #region Class Methods
        public override void Execute()
        {
            switch (Params.Action)
            {
                case SocialViewLayerAction.Hide:
                    IxlaRiaLog.LogError("IdentitySettingsView : Hide not supported");
                    break;
                case SocialViewLayerAction.Show:
                    // A TelemetryOverride of 0 falls back to ACCOUNT_SETTINGS; any nonzero value
                    // is used as given.
                    IxlaRiaTelemetryModel.CurrentSocialFeature = (Params.TelemetryOverride != 0) ? Params.TelemetryOverride : TelemetrySocialFeature.ACCOUNT_SETTINGS;
                    SettingsController.ShowIdentitySettingsScreen();
                    break;
                case SocialViewLayerAction.Toggle:
                    IxlaRiaLog.LogError("IdentitySettingsView : Toggle not supported");
                    break;
            }
        }
        #endregion
    }
}
