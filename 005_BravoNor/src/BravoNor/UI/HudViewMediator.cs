/*
 * Connects the top HUD view to three config signals and decides which config is visible. A config
 * pushed through OverrideTopHudConfigSignal takes priority until RemoveOverrideTopHudConfigSignal
 * fires, and then the latest current config is applied again. Each applied config shows or hides
 * the gem, silver, quest, settings and chat controls and sets whether they respond to input. The
 * HUD starts with the hidden default config. The chat button toggles the friends list.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Inventory;
using BravoNor.Progression;
using BravoNor.Scripts.BravoNor.Common;
using BravoNor.Social;
using strange.extensions.mediation.impl;

namespace BravoNor.UI
{
    class HudViewMediator : Mediator
    {
        [Inject]
        public HudView View { private get; set; }

        [Inject]
        public ApplyTopHudConfigSignal ApplyTopHudConfigSignal { private get; set; }

        [Inject]
        public AutoGUISoundEventGenerator AutoGUISoundEventGenerator { private get; set; }

        [Inject]
        public SilverCardsInfoProvider SilverCardsInfoProvider { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public SocialService SocialService { private get; set; }

        [Inject]
        public OverrideTopHudConfigSignal OverrideTopHudConfigSignal { private get; set; }

        [Inject]
        public RemoveOverrideTopHudConfigSignal RemoveOverrideTopHudConfigSignal { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }
        
        [Inject]
        public DisableChatIconSignal DisableChatIconSignal { private get; set; }

        /// <summary>
        /// CurrentConfig keeps the latest config from ApplyTopHudConfigSignal even while an
        /// override is showing, so RemoveOverrideConfig can restore it. A non-null OverrideConfig
        /// is what stops ApplyCurrentConfig from reaching the view.
        /// </summary>
        TopHudConfig CurrentConfig;
        TopHudConfig OverrideConfig;

        private static readonly TopHudConfig DefaultConfig = TopHudConfig.HiddenConfig;

        public override void OnRegister()
        {
            ApplyTopHudConfigSignal.AddListener(ApplyCurrentConfig);
            OverrideTopHudConfigSignal.AddListener(SetOverrideConfig);
            RemoveOverrideTopHudConfigSignal.AddListener(RemoveOverrideConfig);

            // Applied right after subscribing, so the HUD starts hidden and CurrentConfig is set
            // before any override can be removed.
            ApplyCurrentConfig(DefaultConfig);
            View.ChatIconView.Button.onClick.AddListener(ToggleFriendsList);

            // Passing true includes inactive children, so buttons hidden by a config still get
            // sound handlers. The events are named after the prefab, not the "(Clone)" copy.
            Button[] buttons = gameObject.GetComponentsInChildren<Button>(true);
            AutoGUISoundEventGenerator.AddHandlersForButtons(buttons, gameObject.name.Replace("(Clone)", string.Empty));
        }

        public override void OnRemove()
        {
            // Mirrors the listener additions in OnRegister so a removed mediator no longer reacts
            // to HUD signals or chat clicks.
            ApplyTopHudConfigSignal.RemoveListener(ApplyCurrentConfig);
            OverrideTopHudConfigSignal.RemoveListener(SetOverrideConfig);
            RemoveOverrideTopHudConfigSignal.RemoveListener(RemoveOverrideConfig);
            View.ChatIconView.Button.onClick.RemoveListener(ToggleFriendsList);
        }

        private void ToggleFriendsList()
        {
            SocialService.SetFriendsListVisibility(IxlaRia.SocialViewLayerAction.Toggle);
        }
        
        /// <summary>
        /// While an override is active, a new current config is only stored. For example, an
        /// override followed by a current config A leaves the override on screen until
        /// RemoveOverrideConfig applies A.
        /// </summary>
        private void ApplyCurrentConfig(TopHudConfig config)
        {
            CurrentConfig = config;

            if (OverrideConfig == null)
            {
                ApplyConfig(CurrentConfig);
            }
        }

        private void ApplyConfig(TopHudConfig config)
        {
            // Applying during app quit is logged as an error and the view is left untouched.
            if (View.IsQuitting)
            {
                Logger.LogError(LogChannels.RESOURCE_LOADING, "Applying config during app quitting");
                return;
            }

            // The silver counter appears only when the config asks for it and at least one silver
            // card remains. With a remaining count of 0 it stays hidden even if ShowSilverCount is
            // true.
            bool shouldShowSilverCount = config.ShowSilverCount && (SilverCardsInfoProvider.GetSilverCardsRemainingCount() > 0);

            DetermineChatIconStatus(config);
            View.GemCounterView.gameObject.SetActive(config.ShowGemCount);
            // The gems are read from the inventory whenever a config is applied.
            View.GemCounterView.SetGemCount(PlayerInventoryHolder.GetLocalPlayerInventory().GetTotalGems());
            View.SilverCounterView.gameObject.SetActive(shouldShowSilverCount);
            View.QuestButtonView.gameObject.SetActive(config.ShowQuestsMarker);
            View.SettingsButton.gameObject.SetActive(config.ShowSettingsButton);

            // DisallowInteraction drives every control. The silver counter receives the negated
            // value because its setter takes "interactive" rather than "disabled".
            View.GemCounterView.SetInteractionDisabled(config.DisallowInteraction);
            View.SilverCounterView.SetStoreButtonInteractive(!config.DisallowInteraction);
            View.QuestButtonView.SetInteractionDisabled(config.DisallowInteraction);
            View.SettingsButton.SetInteractionDisabled(config.DisallowInteraction);
            // The chat icon is also disabled while the social service is kill-switched, whatever
            // the config says.
            View.ChatIconView.SetInteractionDisabled(config.DisallowInteraction || SocialService.IsKillSwitched());
            View.SettingsButton.SetInitialTab(config.InitialSettingsTab);
        }
        
        /// <summary>
        /// A new override replaces any earlier one without stacking, and CurrentConfig is left
        /// unchanged.
        /// </summary>
        private void SetOverrideConfig(TopHudConfig config)
        {
            OverrideConfig = config;
            ApplyConfig(OverrideConfig);
        }

        private void RemoveOverrideConfig()
        {
            OverrideConfig = null;
            ApplyConfig(CurrentConfig);
        }
        
        /// <summary>
        /// DisableChatIconSignal is dispatched on every apply that leaves the icon hidden, not only
        /// when it changes from shown to hidden.
        /// </summary>
        private void DetermineChatIconStatus(TopHudConfig config)
        {
            bool shouldShowChatIcon = ShouldChatIconBeEnabled(config);
            View.ChatIconView.gameObject.SetActive(shouldShowChatIcon);

            if (shouldShowChatIcon)
                return;

            DisableChatIconSignal.Dispatch();
        }

        private bool ShouldChatIconBeEnabled(TopHudConfig config)
        {
            // show chat only if both config allows it and we have completed necessary tutorials
            return config.ShowChatIcon && !SocialService.IsKillSwitched() && ProgressionUtility.HasCompletedPlantFtue();
        }
    }
}
