namespace BravoNor.Engine.Data {
    /// <summary>
    /// The counters kept on the user, by name. The linear quest tags run from FTUE_Quest01 up to
    /// FTUE_LinearQuestMax (a sentinel, not a quest's tag), one per quest of the linear quest
    /// progression.
    /// </summary>
    public enum UserTag {
        ShowAllCards,
        TeamBuilder,
        FREE_CARD_TRAINING,
        IsOnboarded,
        HasInitialized,
        WinCountSinceInstallAsPlant,
        WinCountSinceInstallAsZombie,
        TutorialForEnergyPopup,
        TutorialForFirstSelectionPopup,
        TutorialForInGameDisplaysPopup,
        TutorialForInGameDisplaysModDropdownHelpMessage,
        TutorialForHowToUpgradeCardsPopup,
        TutorialForXpScreen,
        TutorialForWorldMapSwipe,
        TutorialForActionCostsPopup,
        TutorialForRarityPopup,
        TutorialForProgressionMapNavigation,
        TutorialForCollectionCardUnlock,
        TutorialForFirstLevelUpPopup,
        TutorialForLevelUpWithShards,
        TutorialForEvosPopup,
        TutorialCardSelectFirstView,
        TutorialForStaminaLessThanCostPopup,
        TutorialForPlayerElixirPopup,
        TutorialForStaminaRecharging,
        TutorialForPartyPlay,
        PLANTS_WON,
        ZOMBIES_WON,
        NUM_PVP_COMPLETES,
        CONSECUTIVE_WINS,
        FTUE_Quest01,
        FTUE_Quest02,
        FTUE_Quest03,
        FTUE_Quest04,
        FTUE_Quest05,
        FTUE_LinearQuestMax,
        CONSECUTIVE_LOSSES
    }
}
